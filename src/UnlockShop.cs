/*
 * Shows a shop item as locked or unlocked, and on Start buys it automatically once the saved coins
 * reach CoinsToUnlock.
 */
using UnityEngine;

public class UnlockShop : MonoBehaviour
{

	public Color LockColor ;

	public GameObject CoinsLabel;

	public int CoinsToUnlock = 10;

	private string IsLock = "y";

	// Use this for initialization
	void Start ()
	{
		// Unlocking must run first so that InitShop draws the updated state.
		CheckAndUnlock();
		
		InitShop();
	}

	void CheckAndUnlock()
	{
		IsLock = GameData.GetBaoZiIsLock();
		if(IsLock == "y")
		{
			int coins = GameData.GetCoins();
			if(coins >= CoinsToUnlock)
			{
				IsLock = "n";
				GameData.SetBaoZiIsLock("n");
				// Saved and in-memory coins both drop by the cost; for example, 25 coins with a
				// cost of 10 leave 15.
				GameData.SetCoins(coins - CoinsToUnlock);
				GameData.Coins = coins- CoinsToUnlock;

				NotificationCenter.DefaultCenter().PostNotification(this,"UI_Coins_Refresh");
			}
		}
	}

	void InitShop()
	{
		if(IsLock == "y")
		{
			gameObject.GetComponent<SpriteRenderer>().color = LockColor;
			CoinsLabel.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			CoinsLabel.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
