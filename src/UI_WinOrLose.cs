/*
 * Runs the end-of-round result board. At start it subscribes to two NotificationCenter messages:
 * one marks a time out and the other a finished round, and both start BoardRefresh. That coroutine
 * settles win or lose from star and time coins and unlocks the next level on a win. It then
 * animates the stars and the coin and time counters with sounds, shows the matching buttons and
 * adds the earned coins to the saved total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_WinOrLose : MonoBehaviour {

	public GameObject txt_Title;
	public GameObject txt_CoinTotal;
	public GameObject txt_TimeTotal;
	public GameObject img_Star1;
	public GameObject img_Star2;
	public GameObject img_Star3;
    public GameObject img_Coin;
	public GameObject img_Time;
	public GameObject img_CoinPlus;
	public GameObject img_TimePlus;
	public GameObject btn_Forward;
	public GameObject btn_Replay;
	public GameObject btn_Home;
	public Sprite[] sprites;

	public AudioClip successClip;
	public AudioClip clipCounting;
	public AudioClip clipCoins;
	public AudioClip clipShining;
	public AudioClip clip;
	public AudioClip clipWin;
	public AudioClip clipLose;

	/// <summary>
	/// Set by whichever handler ran, then narrowed by BoardRefresh to the final outcome. It picks
	/// the title, the unlock, the closing sound and which button appears.
	/// </summary>
	private bool win;
    // Use this for initialization
    void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, "WinOrLose_Lose");
        NotificationCenter.DefaultCenter().AddObserver(this, "WinOrLose_Result");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void WinOrLose_Lose(){

		// The forward button stays hidden until the board has finished counting and the round has
		// proved a win.
		btn_Forward.GetComponent<Image> ().enabled = false;
		win = false;
		GetComponent<Canvas> ().enabled = true;
		// Started first: its opening lines title the board, and Time Out replaces that title.
		StartCoroutine (BoardRefresh ());
        txt_Title.GetComponent<Text>().text = "Time Out";
        txt_Title.GetComponent<Text> ().color = Color.red;
		// The time left is floored, so a 30 second round with 27.4 seconds passed shows 2.
		txt_TimeTotal.GetComponent<Text> ().text = Mathf.FloorToInt(GameData.SecondsThisRound - GameData.SecondsPassed).ToString();
	}

	public void WinOrLose_Result(){
		btn_Forward.GetComponent<Image> ().enabled = false;
		win = true;
		StartCoroutine (BoardRefresh ());
	}

	public IEnumerator BoardRefresh(){
		// GetComponentInChildren also finds a Canvas on this object itself, so the board shows
		// even when only the result message arrived and nothing else enabled it.
		GetComponentInChildren<Canvas> ().enabled = true;
		txt_TimeTotal.GetComponent<Text> ().text =  Mathf.FloorToInt(GameData.SecondsThisRound - GameData.SecondsPassed).ToString();
		SoundManager.instance.PlaySingle (clip);
		int coinsCurrent = 0;
        int coinsByStars = CalculateCoinsByStars();
        int coinsByTime = CalculateCoinsByTime();
        // Success needs star coins plus time coins to reach 5. For example, 1 star (2 coins) plus
        // 3 time coins gives 5 and unlocks the next level. With 0 stars the most possible is 4, so
        // the round always counts as lost, as a time out always does.
        win = win && coinsByTime + coinsByStars >= 5;
        if (win)
        {
            txt_Title.GetComponent<Text>().text = "Complete";
            txt_Title.GetComponent<Text>().color = Color.white;
            GameData.UnlockNextLevel(GameData.RestaurantIndex, GameData.CurrentOrderID, GameData.StarsTotal);
        }
        else
        {
            txt_Title.GetComponent<Text>().text = "Lose";
            txt_Title.GetComponent<Text>().color = Color.red;
        }
        
        // Stars light one at a time, 0.3 seconds apart. With a StarsTotal of 2, the first two
        // light and the third keeps its sprite, so sprites needs at least two entries.
        if (GameData.StarsTotal >= 1)
        {
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.PlaySingle(clipShining);
            img_Star1.GetComponent<Image>().sprite = sprites[1];
        }
        if (GameData.StarsTotal >= 2)
        {
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.PlaySingle(clipShining);
            img_Star2.GetComponent<Image>().sprite = sprites[1];
        }
        if (GameData.StarsTotal >= 3)
        {
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.PlaySingle(clipShining);
            img_Star3.GetComponent<Image>().sprite = sprites[1];
        }

        
		SoundManager.instance.PlaySingle (clipCoins);
        // The bound is inclusive, so the counter shows every value from the start through the new
        // total. For 2 stars (4 coins) it shows 0 to 4 over five waits of 0.05 seconds.
        for (int i = coinsCurrent; i <= coinsCurrent + coinsByStars; i++) {

            txt_CoinTotal.GetComponent<Text>().text = i.ToString();
            yield return new WaitForSeconds(0.05f);
		}
		coinsCurrent += coinsByStars;

		// The cast truncates toward zero. With 12.7 seconds left it counts 12 down to 0, and with
		// more than a second overrun the loop does not run at all.
		int secondsLeft  = (int)(GameData.SecondsThisRound - GameData.SecondsPassed);
        for ( int i= secondsLeft; i >= 0; i--)
        {

            txt_TimeTotal.GetComponent<Text>().text = i.ToString();
            // This wait is shorter than a frame, so the countdown advances about one number per
            // frame.
            yield return new WaitForSeconds(0.002f);
        }
        SoundManager.instance.PlaySingle(clipCoins);
        for (int i = coinsCurrent; i <= coinsCurrent + coinsByTime; i++) {

            txt_CoinTotal.GetComponent<Text>().text = i.ToString();
            yield return new WaitForSeconds(0.05f);
		}
		coinsCurrent += coinsByTime;

		if (win) {
			SoundManager.instance.PlaySingle (clipWin);
		} else {
			SoundManager.instance.PlaySingle (clipLose);
		}

		if (win) {
			btn_Replay.GetComponent<ZoomInOut> ().enabled = false;
            btn_Forward.GetComponent<Image>().enabled = true;
            btn_Forward.GetComponent<ZoomInOut> ().enabled = true;
		}else{
			btn_Forward.GetComponent<Image> ().enabled = false;
            btn_Replay.GetComponent<Image>().enabled = true;
            btn_Replay.GetComponent<ZoomInOut> ().enabled = true;
		}

        btn_Home.GetComponent<Image>().enabled = true;
		// The saved total is read here and only this round's coins are added to it.
		int coinsIHave = GameData.GetCoins ();
		coinsIHave += coinsCurrent;
		GameData.SetCoins (coinsIHave);
		yield return 0;
	}

	public int CalculateCoinsByTime(){

		int coinsPlus = 0;
		// The fraction of the round used sets the time coins: 33 of 60 seconds is 0.55, which
		// gives 3. If SecondsThisRound is 0, the fraction is infinite or NaN and 0 is returned.
		float fractionUsed = GameData.SecondsPassed / GameData.SecondsThisRound;
		if (fractionUsed < 0.5f) {
			coinsPlus = 4;
		} else if (fractionUsed >= 0.5f && fractionUsed < 0.6f) {
			coinsPlus = 3;
		} else if (fractionUsed >= 0.6f && fractionUsed < 0.8f) {
			coinsPlus = 2;
		} else if (fractionUsed >= 0.8f && fractionUsed < 1f) {
			coinsPlus = 1;
		} else if (fractionUsed >= 1) {
			coinsPlus = 0;
		}

		return coinsPlus;
	}

	public int CalculateCoinsByStars(){
		// Each star is worth 2 coins, so 3 stars give 6.
		return GameData.StarsTotal * 2;
	}

	public void Replay(){
		SoundManager.instance.PlaySingle (clip);
        SceneManager.LoadScene("WaterBasinAll");
	}

	public void Forward(){
		SoundManager.instance.PlaySingle (clip);
		SceneManager.LoadScene ("Home");
	}

	public void Home(){
		SoundManager.instance.PlaySingle (clip);
		SceneManager.LoadScene ("Home");
	}

}
