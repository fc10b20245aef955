/*
 * Public methods that each play one assigned clip through SoundManager, skipping it when the clip
 * is unset. FireSound also posts "ButtonFire_EnableCanHit" whether or not its clip is set.
 */
using UnityEngine;

public class Steamer : MonoBehaviour {


    public AudioClip ClipWhip;
    public AudioClip ClipEffect1;
    public AudioClip ClipFire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void WhipSound() {
        if (ClipWhip != null) {
            SoundManager.instance.PlaySingle(ClipWhip);
        }
    }
    public void EffectSound(){
        if (ClipEffect1 != null) {
            SoundManager.instance.PlaySingle(ClipEffect1);
        } 
    }
    public void FireSound(){
        if (ClipFire != null) {
            SoundManager.instance.PlaySingle(ClipFire);
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "ButtonFire_EnableCanHit");
    }
}
