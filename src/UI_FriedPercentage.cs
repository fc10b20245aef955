/*
 * Runs a frying progress bar. After an optional start delay, each unpaused frame adds frame time
 * to GameData.FriedTimePass and fills the mask by its share of GameData.TotalFriedTime, switching
 * sprites at 0.3 and 0.7. In the middle band it posts the MethodName notification and plays
 * ClipTips. At a share of 1 it posts hide notifications for itself and the countdown and a show
 * notification for the next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FriedPercentage : MonoBehaviour {
    public Image maskImage;
    public Sprite[] SpritePercentage;
    public string MethodName;

    bool pauseCountDown = false;
    public float DelaySecond = 0;
    public AudioClip ClipTips;
    // Use this for initialization
    void Start () {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_FriedPercentage_Show");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_FriedPercentage_Hide");

        maskImage.fillAmount = 0;
    }

    public void UI_FriedPercentage_Show()
    {
        pauseCountDown = false;
        this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
    }
    public void UI_FriedPercentage_Hide()
    {
        pauseCountDown = true;
        this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
    }
    // Update is called once per frame
    void Update () {
        if (pauseCountDown)
        {
            return;
        }

        // The delay ends only once the value goes negative. With DelaySecond 0, the first frame
        // still decrements it below 0 and returns, so filling starts on the second frame.
        if(DelaySecond >= 0)
        {
            DelaySecond -= Time.deltaTime;
            return;
        }

        if (maskImage.fillAmount < 1 && maskImage.fillAmount >= 0)
        {
            GameData.FriedTimePass += Time.deltaTime;
            maskImage.fillAmount = GameData.FriedTimePass / GameData.TotalFriedTime;

            if (GameData.FriedTimePass / GameData.TotalFriedTime < 0.3f && GameData.FriedTimePass / GameData.TotalFriedTime >= 0)
            {
                maskImage.sprite = SpritePercentage[0];
            }
            if (GameData.FriedTimePass / GameData.TotalFriedTime < 0.7f && GameData.FriedTimePass / GameData.TotalFriedTime >= 0.3f)
            {
                maskImage.sprite = SpritePercentage[1];

                // This posts on every frame the share stays between 0.3 and 0.7, not just once.
                NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
                if(ClipTips != null)
                {
                    SoundManager.instance.PlayLongEffect(ClipTips);
                }
            }
            if (GameData.FriedTimePass / GameData.TotalFriedTime < 1f && GameData.FriedTimePass / GameData.TotalFriedTime >= 0.7f)
            {
                maskImage.sprite = SpritePercentage[2];
            }

            // This runs in the same frame the fill reaches 1. After that fillAmount stays at 1 and
            // the enclosing block is skipped, so these three posts happen once.
            if (GameData.FriedTimePass / GameData.TotalFriedTime >= 1f)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_FriedPercentage_Hide");
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
            }
        }
    }
}
