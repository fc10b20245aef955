/*
 * On "PickleManager_EnableSoySause", enables the sauce bottle's MovingObject and posts two
 * notifications, one carrying the bottle's name and one carrying the action "AddSause". Both
 * bottles are looked up by name in Start.
 */
using UnityEngine;


public class PickleManager : MonoBehaviour {
    public string strSaltBottle;
    public string strSauseBottle;

    GameObject goSaltBottle;
    GameObject goSauseBottle;

	// Use this for initialization
	void Awake () {
        // Registers in Awake, ahead of Start, where the bottles are found.
        NotificationCenter.DefaultCenter().AddObserver(this, "PickleManager_EnableSoySause");
	}

    void Start() {
        goSaltBottle = GameObject.Find(strSaltBottle);
        goSauseBottle = GameObject.Find(strSauseBottle);
    }

    public void PickleManager_EnableSoySause() {
        goSauseBottle.GetComponent<MovingObject>().enabled = true;
        NotificationCenter.DefaultCenter().PostNotification(this, "StaticObject_RereshWhoTouchMe", goSauseBottle.name);

        NotificationCenter.DefaultCenter().PostNotification(this, "MeetAddIngrediant_RefreshActionName", "AddSause");
    }
	
	// Update is called once per frame
	void Update () {
	}
}
