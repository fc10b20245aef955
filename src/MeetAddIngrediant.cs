/*
 * Plays a pour from one of two bottles found by name, fades a topping sprite in, then posts
 * "Destroyer_Me" with that bottle's name. Awake registers two observers: one replaces ActionName
 * with the notification's data, and the other starts the startAdd coroutine. Start looks up each
 * bottle and caches its Animator and a child ParticleSystem, so both bottles must be findable in
 * the scene by then. An ActionName of "AddSalt" picks the salt bottle and the powder topping; any
 * other value picks the sauce ones.
 */
using UnityEngine;
using System.Collections;

public class MeetAddIngrediant : MonoBehaviour {

    public GameObject PowderOnMeet;
    public GameObject SauseOnMeet;
    public string ActionName;
    public string SaltBottleName;
    public string SauseBottleName;

    public AudioClip clipAddSalt;
    public AudioClip clipAddSause;

    private GameObject goSaltBottle;
    private ParticleSystem psAddSalt;
    private Animator animatorSaltBottle;

    private GameObject goSauseBottle;
    private ParticleSystem psAddSause;
    private Animator animatorSauseBottle;

	// Use this for initialization
	void Start () {

        goSaltBottle = GameObject.Find(SaltBottleName); 
        psAddSalt = goSaltBottle.GetComponentInChildren<ParticleSystem>();
        animatorSaltBottle = goSaltBottle.GetComponent<Animator>();

        goSauseBottle = GameObject.Find(SauseBottleName); 
        psAddSause = goSauseBottle.GetComponentInChildren<ParticleSystem>();
        animatorSauseBottle = goSauseBottle.GetComponent<Animator>();
	}
    void Awake() {

        NotificationCenter.DefaultCenter().AddObserver(this, "MeetAddIngrediant_StartAdd");
        NotificationCenter.DefaultCenter().AddObserver(this, "MeetAddIngrediant_RefreshActionName");
    }
    void MeetAddIngrediant_RefreshActionName(Notification noti) {
        // The notification data must be a string, or the cast throws.
        ActionName = (string)noti.data;
    }
    void MeetAddIngrediant_StartAdd() {
        Debug.Log("触发了");
        StartCoroutine(startAdd());
    }
    /// <summary>
    /// Runs about 3.1s in total: a 0.9s pour, then alpha steps of 0.3, 0.5, 0.8 and 1 held for
    /// 0.7s, 0.5s, 0.5s and 0.5s. Each StartAdd call runs its own copy in parallel.
    /// </summary>
    IEnumerator startAdd(){

        GameObject goTopping;
        Animator animatorBottle;
        ParticleSystem particleBottle;
        string bottleName;
        AudioClip clip;

        // The choice is made once at the start, so a later ActionName change does not affect a
        // pour already running.
        if (ActionName == "AddSalt") { 
            goTopping = PowderOnMeet;
            animatorBottle = this.animatorSaltBottle;
            particleBottle = psAddSalt;
            bottleName = goSaltBottle.name;
            clip = clipAddSalt;
        }
        else {
            goTopping = SauseOnMeet;
            animatorBottle = this.animatorSauseBottle;
            particleBottle = psAddSause;
            bottleName = goSauseBottle.name;
            clip = clipAddSause;
        }

        //game
        animatorBottle.SetTrigger("Pour");
        particleBottle.Play();

        yield return new WaitForSeconds(0.9f);

        if (clip != null) {
            SoundManager.instance.PlaySingle(clip);
        }

        //waitsecond
        goTopping.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.7f);
        goTopping.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSeconds(0.5f);
        goTopping.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.8f);
        yield return new WaitForSeconds(0.5f);
        goTopping.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
        yield return new WaitForSeconds(0.5f);

        // The chosen bottle's name is sent as the notification data.
        NotificationCenter.DefaultCenter().PostNotification(this, "Destroyer_Me", bottleName);
        
        
    
    }


	// Update is called once per frame
	void Update () {
	
	}
}
