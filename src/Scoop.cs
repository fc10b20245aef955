/*
 * Drags the scoop with the mouse and fills it at the bowl, working with ContainerWithRank through
 * the shared GameData.FillIndex. A PutTogetherScoop_Enter notification marks a bowl touch. At
 * steps 1 and 3 that shows the ingredient on the scoop and advances to 2 or 4, where
 * ContainerWithRank takes over the drop. It also answers stage-end and second-sushi notifications.
 */
using UnityEngine;

public class Scoop : MonoBehaviour
{
    public string MethodName;
    public string sushiPreName;
    public AudioClip clipBrush;
    private string whoDidITouch;
    private bool isMouseDown;
    private bool isCollided;
    private string whowasclicked;
    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_Enter");
        NotificationCenter.DefaultCenter().AddObserver(this, "FinishThisStage");
        NotificationCenter.DefaultCenter().AddObserver(this, "CreateSecondSushi");
    }

    void PutTogetherScoop_Enter()
    {
        isCollided = true;
        whoDidITouch = "bowl";
        Fill();
    }

    void Fill()
    {
        // Only steps 1 and 3 react. At 2 and 4 the scoop is already loaded, so a repeated bowl
        // touch changes nothing until the ingredient is dropped.
        if (GameData.FillIndex == 1 && whoDidITouch == "bowl")
        {
            SoundManager.instance.PlaySingle(clipBrush);
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            GameData.FillIndex++;
        }
        else if (GameData.FillIndex == 3 && whoDidITouch == "bowl")
        {
            SoundManager.instance.PlaySingle(clipBrush);
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            GameData.FillIndex++;
        }
    }

    void FinishThisStage()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SM_LoadNextStage");
    }

    void CreateSecondSushi()
    {
        // Freezes the first sushi, then loads the prefab named sushiPreName plus "2". The
        // "(Clone)" suffix is stripped so that later GameObject.Find calls by that name find the
        // new object.
        GameObject.Find(sushiPreName + "1").GetComponent<MoveToPos>().enabled = false;
        GameObject.Find(sushiPreName + "1").GetComponent<ContainerWithRank>().enabled = false;
        GameObject goSushi = Instantiate(Resources.Load(sushiPreName + "2")) as GameObject;
        goSushi.name = goSushi.name.Replace("(Clone)", string.Empty);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2D.collider != null && hit2D.collider.name.Contains("scoop"))
            {
                isMouseDown = true;
                whowasclicked = hit2D.collider.name;
            }
        }

        // Every Scoop instance raycasts, but only the one whose object name equals the clicked
        // collider's name goes on to drag.
        if (whowasclicked != this.gameObject.name)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        if (isMouseDown)
        {
            // Vector3.zero means no earlier pointer sample exists. The first drag frame only
            // records the position, and later frames move the scoop by the pointer's
            // frame-to-frame delta.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                GameObject.Find(whowasclicked).transform.position += offset;
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
