using System;
using UnityEngine;

/// <summary>
/// Keeps the name set by Bowl_RereshWhoTouchMe and reports when an object whose name
/// contains it enters.
/// </summary>
public class Bowl : MonoBehaviour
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
		// Until whoTouchMe is set it is null, and Contains throws on a null argument.
		if (other.gameObject.name.Contains(this.whoTouchMe))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "PutTogetherScoop_Enter", base.gameObject.name);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
	}
}
