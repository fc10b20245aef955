/*
 * Runs the round timer. Each unpaused frame adds frame time to GameData.SecondsPassed and fills a
 * radial mask by that time's share of GameData.SecondsThisRound. As the share crosses 0.5, 0.7 and
 * 0.9, the mask color, the character sprite and the ZoomInOut strength change. Start picks the
 * sprite set once from GameData.CurrentCharactorIndex. Show and hide notifications toggle the
 * parent canvas and the pause flag. When time runs out, the timer hides itself and starts
 * ShowTimesUp, which freezes time and opens the times-up panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class UI_CountDown : MonoBehaviour
{
    public Image maskImage;
    public Image characterImage;
    public AudioClip clipTimesUp;

    public Color[] colors;
    public Sprite[] spritesFrog;
    public Sprite[] spritesDuck;
    public Sprite[] spritesCat;
    public Sprite[] spritesBee;
    public GameObject ui_WinTimesUp;

    /// <summary>
    /// Sprite set for the current character, indexed 0 to 3 in step with colors; it is set only in
    /// Start.
    /// </summary>
    private Sprite[] currentSprites;
    [HideInInspector]
    public ZoomInOut zio;
    /// <summary>
    /// While true, Update returns at once; UI_CountDown_Hide sets it and UI_CountDown_Show clears
    /// it.
    /// </summary>
    bool pauseCountDown = false;

    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_CountDown_Show");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_CountDown_Hide");

        if (GameData.CurrentCharactorIndex == 0)
        {
            currentSprites = spritesFrog;
        }
        else if (GameData.CurrentCharactorIndex == 1)
        {
            currentSprites = spritesDuck;
        }
        else if (GameData.CurrentCharactorIndex == 2)
        {
            currentSprites = spritesCat;
        }
        else if (GameData.CurrentCharactorIndex == 3)
        {
            currentSprites = spritesBee;
        }

        maskImage.fillAmount = 0;
        maskImage.color = colors[0];
        characterImage.sprite = currentSprites[0];

        zio = GetComponent<ZoomInOut>();
        zio.floatStrength = 0;
    }
    public void UI_CountDown_Show()
    {
        pauseCountDown = false;
        this.gameObject.GetComponentInParent<Canvas>().enabled = true;
    }
    public void UI_CountDown_Hide()
    {
        pauseCountDown = true;
        this.gameObject.GetComponentInParent<Canvas>().enabled = false;
    }
    public IEnumerator ShowTimesUp()
    {
        // WaitForSeconds counts scaled time, so this delay elapses before timeScale is set to zero
        // below.
        yield return new WaitForSeconds(0.5f);

        Time.timeScale = 0;

        SoundManager.instance.PlaySingle(clipTimesUp);
        ui_WinTimesUp.GetComponentInChildren<Canvas>().enabled = true;
        yield return 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (pauseCountDown)
        {
            return;
        }
        // This check runs before the increment, so it fires on the frame after the fill reaches 1.
        // The Hide call sets pauseCountDown, so the coroutine starts only once.
        if(GameData.SecondsPassed >= GameData.SecondsThisRound)
        {
            UI_CountDown_Hide();
            StartCoroutine(ShowTimesUp());
        }

        // Image.fillAmount is clamped to 0..1, so once it reaches 1 this block stops adding time.
        if (maskImage.fillAmount < 1 && maskImage.fillAmount >= 0)
        {
            GameData.SecondsPassed += Time.deltaTime;
            maskImage.fillAmount = GameData.SecondsPassed / GameData.SecondsThisRound;

            // Example: with SecondsThisRound 60 and SecondsPassed 45, the share is 0.75. Only the
            // third block matches, giving colors[2], sprite 2 and floatStrength 0.2.
            if(GameData.SecondsPassed / GameData.SecondsThisRound < 0.5f && GameData.SecondsPassed / GameData.SecondsThisRound >= 0)
            {
                maskImage.color = colors[0];
                characterImage.sprite = currentSprites[0];
            }
            if (GameData.SecondsPassed / GameData.SecondsThisRound < 0.7f && GameData.SecondsPassed / GameData.SecondsThisRound >= 0.5f)
            {
                maskImage.color = colors[1];
                characterImage.sprite = currentSprites[1];
            }
            if (GameData.SecondsPassed / GameData.SecondsThisRound < 0.9f && GameData.SecondsPassed / GameData.SecondsThisRound >= 0.7f)
            {
                maskImage.color = colors[2];
                characterImage.sprite = currentSprites[2];
                zio.floatStrength = 0.2f;
            }
            if (GameData.SecondsPassed / GameData.SecondsThisRound < 1f && GameData.SecondsPassed / GameData.SecondsThisRound >= 0.9f)
            {
                maskImage.color = colors[3];
                characterImage.sprite = currentSprites[3];
                zio.floatStrength = 0.4f;
            }
        }

    }
}
