using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One shared centre for the run: a post sends the message named like the notification, with the
/// Notification, to each observer registered under that name. Destroyed observers are dropped.
/// </summary>
public class NotificationCenter {
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		List<Component> list;
		if (!observers.TryGetValue(name, out list)) {
			list = new List<Component>();
			observers[name] = list;
		}
		if (!list.Contains(observer)) {
			list.Add(observer);
		}
	}

	public void PostNotification (Component aSender, string aName) {
		PostNotification(aSender, aName, null);
	}

	public void PostNotification (Component aSender, string aName, object aData) {
		List<Component> list;
		if (!observers.TryGetValue(aName, out list)) {
			return;
		}
		list.RemoveAll(observer => observer == null);
		Notification notification = new Notification(aSender, aName, aData);
		// A copy, so that observers added while this post is delivered wait for the next one.
		foreach (Component observer in list.ToArray()) {
			if (observer != null) {
				observer.SendMessage(aName, notification, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
