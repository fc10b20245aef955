/*
 * A card that pairs with the MatchObject sharing its ObjectName. Its trigger reports that object
 * entering or leaving through MatchObject_Enter and MatchObject_Leave. On MatchCard_Complete for
 * its own name, it reveals its text, swaps in the colored sprite, plays the name clip, spawns a
 * particle and posts MatchCardManager_Correct.
 */
using System;
using UnityEngine;

public class MatchCard : MonoBehaviour
{
	public GameObject MatchCardText;

	public GameObject MatchCardPic;

	public Sprite SpriteColored;

	public string ObjectName;

	public AudioClip ClipObjectName;

	public GameObject ParticleComplete;

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "MatchCard_Complete");
	}

	private void Update()
	{
	}

	private void MatchCard_Complete(Notification noti)
	{
		string str = (string)noti.data;
		if (str == this.ObjectName)
		{
			this.MatchCardText.GetComponent<SpriteRenderer>().enabled = true;
			this.MatchCardPic.GetComponent<SpriteRenderer>().sprite = this.SpriteColored;
			SoundManager.instance.PlayLongEffect(this.ClipObjectName);
			UnityEngine.Object.Instantiate<GameObject>(this.ParticleComplete, base.gameObject.transform.position + new Vector3(0f, 0f, -5f), Quaternion.identity);
			NotificationCenter.DefaultCenter().PostNotification(this, "MatchCardManager_Correct");
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// The notification carries the card's own name, so only the same-named MatchObject changes
		// its collided flag.
		if (other.gameObject.GetComponent<MatchObject>().ObjectName == this.ObjectName)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "MatchObject_Enter", this.ObjectName);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<MatchObject>().ObjectName == this.ObjectName)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "MatchObject_Leave", this.ObjectName);
		}
	}
}
