using UnityEngine;

//这个支持长音
public class PlaySound : MonoBehaviour {

    public AudioClip ClipNeedToPlay;    //准备播放的音频
	// Use this for initialization
	void Start () {
        // Plays once when the object starts, through the shared SoundManager's long-effect call.
        SoundManager.instance.PlayLongEffect(ClipNeedToPlay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
