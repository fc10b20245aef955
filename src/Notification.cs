/*
 * Holds one posted message: the sending component, its name and optional data, which the
 * two-argument constructor leaves null.
 */
using UnityEngine;

public class Notification {
	public Component sender;
	public string name;
	public object data;
	
	public Notification (Component aSender, string aName) {
		this.sender = aSender;
		this.name = aName;
		this.data = null;
	}
	
	public Notification (Component aSender, string aName, object aData) {
		this.sender = aSender;
		this.name = aName;
		this.data = aData;
	}
}
