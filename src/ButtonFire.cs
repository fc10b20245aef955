/*
 * Runs the button that ends a frying step, and it only reacts once it has been armed. Awake
 * subscribes to two notifications: one arms the click and the other turns on the ZoomInOut
 * component. Start looks up two objects by the names set in the inspector. On an armed left-click
 * that hits a collider with this object's name, Update stops sound, swaps UI panels, stops fire,
 * bubbles and halo, tells both looked-up objects to stop frying, and disables its own collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonFire : MonoBehaviour
{
    public Sprite SpriteButtonOff;
    public string ObectName1;
    public string ObectName2;
    public GameObject ParticleFire;
    public GameObject ParticleBubble;
    public GameObject Halo;
    public AudioClip ClipButton;
    GameObject SpringRoll1;
    GameObject SpringRoll2;

    /// <summary>
    /// False by default, so clicks before the enable notification arrives are ignored.
    /// </summary>
    bool canHit;
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_TurnItOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_EnableCanHit");
    }


    void ButtonFire_EnableCanHit()
    {
        canHit = true;
    }
	void Start () {
        // The lookup happens once, so the named objects must already be active in the scene when
        // Start runs.
        SpringRoll1 = GameObject.Find(ObectName1);
        SpringRoll2 = GameObject.Find(ObectName2);

    }
    void ButtonFire_TurnItOff()
    {
        gameObject.GetComponent<ZoomInOut>().enabled = true;
        
    }

	// Update is called once per frame
	void Update () {
             

            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                // The match is by name, so any collider sharing this object's name also triggers
                // the button.
                if (hit.collider != null && hit.collider.name == gameObject.name)
                {
                    if (!canHit)
                    {
                        return;
                    }
                    SoundManager.instance.StopSingle(); // 將圍兜放下的聲音停下
                    NotificationCenter.DefaultCenter().PostNotification(this, "UI_FriedPercentage_Hide");
                    NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
                    NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
                    gameObject.GetComponent<SpriteRenderer>().sprite = SpriteButtonOff;
                    // The scale is reset in the same step that ZoomInOut is turned off, leaving
                    // the button at its base size.
                    gameObject.transform.localScale = Vector3.one;
                    gameObject.GetComponent<ZoomInOut>().enabled = false;
                    ParticleFire.GetComponentInChildren<ParticleSystem>().Stop();
                    ParticleBubble.GetComponentInChildren<ParticleSystem>().Stop();
                    // With the collider off, later raycasts cannot hit this button, so the
                    // sequence runs at most once.
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    SpringRoll1.GetComponent<Fried>().StopFried();
                    SpringRoll2.GetComponent<Fried>().StopFried();
                    Halo.GetComponent<Animator>().enabled = false;
                    if (ClipButton != null)
                    {
                        SoundManager.instance.PlaySingle(ClipButton);
                    }
                }
                

            }
	}
}
