/*
 * Stores the name sent through Bowl_RereshWhoTouchMe. When an object whose name contains that
 * stored name enters the trigger, it posts EnterContainers with no data.
 */
using System;
using UnityEngine;

public class Container : MonoBehaviour
{
	public string whoTouchMe;

	private void Start()
	{
	}

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "Bowl_RereshWhoTouchMe");
	}

	private void Update()
	{
	}

	private void Bowl_RereshWhoTouchMe(Notification noti)
	{
		this.whoTouchMe = (string)noti.data;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name.Contains(this.whoTouchMe))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "EnterContainers");
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
	}
}
