/*
 * Info panel that calls Java methods on the current Android activity to send mail or open a rating
 * page. Its Back undoes what UI_Home.showInfo set.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class UI_Info : MonoBehaviour
{
    public GameObject btnInfo;
    public GameObject btnSetting;
    public AudioClip clip;

    private AndroidJavaObject ajc;

    void Start()
    {
        // The activity is fetched once through UnityPlayer.currentActivity and reused by SendEmail
        // and RateUs, which call methods by name with a string array argument.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ajc = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SendEmail()
    {
        ajc.Call("SendEmail", new string[] { "support@mail.example" });
    }

    public void RateUs()
    {
        ajc.Call("RateUs", new string[] { "", "com.example.sushirestaurant1" });
    }

    public void Back()
    {
        SoundManager.instance.PlaySingle(clip);
        Time.timeScale = 1;

        GetComponentInChildren<Canvas>().enabled = false;
        btnInfo.GetComponent<Button>().enabled = true;
        btnSetting.GetComponent<Button>().enabled = true;
    }
}
