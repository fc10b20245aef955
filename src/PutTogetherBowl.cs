/*
 * Spawns ingredient prefabs when this object is clicked, one at a time. A click counts when a
 * zero-length 2D raycast at the mouse's world point hits a collider whose name equals this
 * object's name. The first accepted click instantiates ingrediant1 and later ones ingrediant2.
 * After any hit, isExistRiceRoll blocks further spawns until the "PutTogetherBowl_ResetIsExist"
 * notification clears it.
 */
using UnityEngine;

public class PutTogetherBowl : MonoBehaviour {

    public GameObject ingrediant1;
    public GameObject ingrediant2;
    bool isExistRiceRoll;
    public Vector3 TipPos;

    /// <summary>
    /// Starts at 1 and becomes 2 after the first spawn, then stays there.
    /// </summary>
    private int pieceIndex = 1;

    public AudioClip clipTouch;
	// Use this for initialization
	void Start () {
        // Same x and y as this object, with z fixed at -8. It is posted as the tip position when
        // tips are on, both here and after each reset.
        TipPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -8);
        if (GameData.IsTips) {
            NotificationCenter.DefaultCenter().PostNotification(this, "ClickTips_ShowTips", TipPos);
        }
        
        NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherBowl_ResetIsExist");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2d.collider != null) {
                if (hit2d.collider.name == gameObject.name) {

                    if (!isExistRiceRoll) {

                        if (clipTouch != null) {
                            SoundManager.instance.PlaySingle(clipTouch);
                        }

                        if (pieceIndex == 1) {
                            GameObject goIngrediant1 = Instantiate(ingrediant1);
                            // Strips "(Clone)" so the spawned object carries the prefab's own
                            // name.
                            goIngrediant1.name = goIngrediant1.name.Replace("(Clone)", string.Empty);
                            pieceIndex++;
                        }
                        else {
                            GameObject goIngrediant2 = Instantiate(ingrediant2);
                            goIngrediant2.name = goIngrediant2.name.Replace("(Clone)", string.Empty);
                        }
                    }
                    // Set on every hit on this object, even when a spawn was skipped.
                    isExistRiceRoll = true;

                }
            }
        }
	}
    void PutTogetherBowl_ResetIsExist() {
        if (GameData.IsTips) {
            NotificationCenter.DefaultCenter().PostNotification(this, "ClickTips_ShowTips", TipPos);
        }
        isExistRiceRoll = false;
    }
}
