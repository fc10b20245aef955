/*
 * On Start, posts vegetableName under two notifications; ChangeSprite swaps in one of the step
 * sprites.
 */
using UnityEngine;

public class Vegetable : MonoBehaviour {

    public string vegetableName;
    public Sprite[] sprSteps;
	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter().PostNotification(this, "StaticObject_RereshWhoTouchMe", vegetableName);
        NotificationCenter.DefaultCenter().PostNotification(this, "BlenderVegetable_WhoToBlend", vegetableName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The index is 1-based: 1 shows sprSteps[0], and values outside 1 to sprSteps.Length throw.
    /// </summary>
    public void ChangeSprite(int index) {
        gameObject.GetComponent<SpriteRenderer>().sprite = sprSteps[index -1];
    }
}
