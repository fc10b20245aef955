using UnityEngine;

/// <summary>
/// Runs the steamer button, the steaming counterpart of ButtonFire. It subscribes to the same two
/// notification names, so a single post arms or pulses both kinds of button. Start caches the
/// parent Animator and two objects found by name. An armed click that hits a collider with this
/// object's name stops sound, fire and smoke, hides and shows UI, stops steam on both objects,
/// fires the steamer-open trigger and disables the collider.
/// </summary>
public class ButtonSteam : MonoBehaviour
{

    public Sprite SpriteButtonOff;
    public GameObject ParticleFire;
    public GameObject ParticleSmoke;
    public string StrBaoZi1;
    public string StrBaoZi2;
    Animator animator;

    public AudioClip ClipButton;
    /// <summary>
    /// Stays false until ButtonFire_EnableCanHit is received, so early clicks do nothing.
    /// </summary>
    bool canHit;
    GameObject BaoZi1;
    GameObject BaoZi2;
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_TurnItOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "ButtonFire_EnableCanHit");
    }

	// Use this for initialization
	void Start ()
    {
        // The search starts on this object and goes up through its parents, so the Animator can
        // sit on a parent.
        animator = GetComponentInParent<Animator>();
        BaoZi1 = GameObject.Find(StrBaoZi1);
        BaoZi2 = GameObject.Find(StrBaoZi2);
    }

    void ButtonFire_EnableCanHit()
    {
        canHit = true;
    }
    void ButtonFire_TurnItOff()
    {
        gameObject.GetComponent<ZoomInOut>().enabled = true;
        
    }
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // As in the fire button, the match is by name, not by reference.
            if (hit.collider != null && hit.collider.name == gameObject.name)
            {
                
                if (!canHit)
                {
                    return;
                }

                SoundManager.instance.StopSingle();
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_FriedPercentage_Hide");
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
                gameObject.GetComponent<SpriteRenderer>().sprite = SpriteButtonOff;
                gameObject.transform.localScale = Vector3.one; 
                gameObject.GetComponent<ZoomInOut>().enabled = false;
                ParticleFire.GetComponentInChildren<ParticleSystem>().Stop();
                ParticleSmoke.GetComponentInChildren<ParticleSystem>().Stop();
                BaoZi1.GetComponent<Steam>().StopSteam();
                BaoZi2.GetComponent<Steam>().StopSteam();
                // The parent animator needs a trigger parameter with exactly this name.
                animator.SetTrigger("SteamerOpen");
                // After this the ray no longer hits the button, so it cannot fire a second time.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                if (ClipButton != null)
                {
                    SoundManager.instance.PlaySingle(ClipButton);
                }
            }
            
        }
	}

}
