/*
 * Handles a draggable scoop that gets filled by touching a bowl. Awake subscribes to three
 * notifications. An enter notification carries the touched object's name and may fill the scoop. A
 * create notification swaps the first scoop prefab for the second. A finish notification is
 * relayed as a request to load the next stage. Update lets the player drag whichever scoop was
 * clicked, but only the instance whose name matches the clicked collider moves it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PutTogetherOneTimeScoop : MonoBehaviour
{

    public string FirstBowlName;
    public GameObject Ingrediant1OnScoop;
    public string interactPreName;
    public string secondObject;
    public AudioClip clipBrush;
    public AudioClip ClipTips;

    private string whoDidITouch;
    public bool isMouseDown = false;
    private bool isCollided = false;
    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;
    private string whowasclicked;

	// Use this for initialization
	void Start () 
    {
        if (ClipTips != null)
        {
            SoundManager.instance.PlayLongEffect(ClipTips);
        }
    }
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_Enter");        
        NotificationCenter.DefaultCenter().AddObserver(this, "FinishThisStage");
        NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_CreateSecond");        
    }
    void PutTogetherScoop_Enter(Notification noti)
    {        
        // The notification payload is expected to be a string naming what the scoop touched.
        whoDidITouch = (string)noti.data;
        isCollided = true;
        Fill();
    }
    public void PutTogetherScoop_CreateSecond()
    {

        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        // The loaded prefab's clone suffix is stripped so that later name lookups, like the one in
        // Update, find it by its plain name.
        Destroy(GameObject.Find(interactPreName + "1"));
        GameObject scoopTwo = Instantiate(Resources.Load(interactPreName + "2")) as GameObject;
        scoopTwo.name = scoopTwo.name.Replace("(Clone)", string.Empty);

    }
    void Fill()
    {
        // Filling happens only while the shared index is 1. Incrementing it to 2 makes the fill
        // one-time, even if the bowl is touched again.
        if (GameData.FillIndex == 1)
        {
            if (whoDidITouch == FirstBowlName)
            {
                if (clipBrush != null)
                {
                    SoundManager.instance.PlaySingle(clipBrush);
                }
                Ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = true;
                GameData.FillIndex++;
            }
        }
        
    }
    void FinishThisStage()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SM_LoadNextStage");
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Any collider whose lowercased name contains "scoop" counts, so every instance
                // records the click, not just the one that was hit.
                if (hit.collider.name.ToLower().Contains("scoop"))
                {
                    isMouseDown = true;
                    whowasclicked = hit.collider.name;
                }
            }
        }

        // Instances that were not the clicked scoop stop here and leave the drag to the matching
        // one.
        if (!(whowasclicked == gameObject.name))
        {
            return;
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown == true)
        {
            isMouseDown = false;
            // Vector3.zero serves as the "no previous position" marker, so the next drag's first
            // frame only records a position.
            lastMousePosition = Vector3.zero;
        }

        if (isMouseDown == true)
        {
            // The object moves by the world-space change in mouse position since last frame. For
            // example, last (1, 2, 0) and now (1.5, 2, 0) shifts it by +0.5 on x.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 movement = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                GameObject.Find(whowasclicked).transform.position += movement;
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
	}
    
}
