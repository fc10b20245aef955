/*
 * Shows a moving drag hint. The "DragTips_ShowTips" notification hides the click hint, puts this
 * sprite at a start point and starts a coroutine that slides it toward a destination and hides it
 * when close. The notification data must be a List<Vector3> of at least two points, start first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragTips : MonoBehaviour
{
	private Vector3 startPos;
	private Vector3 destPos;

	public GameObject clickTips;
	
	private void Start ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,"DragTips_ShowTips");
	}

	public void DragTips_ShowTips(Notification noti)
	{
		clickTips.GetComponent<SpriteRenderer>().enabled = false;

		this.GetComponent<SpriteRenderer>().enabled = true;
		var postData = (List<Vector3>)noti.data;
		// Only x and y come from the posted points; z keeps this object's own depth.
		startPos = new Vector3(postData[0].x,postData[0].y,this.gameObject.transform.position.z);
		destPos = new Vector3(postData[1].x,postData[1].y,this.gameObject.transform.position.z);
		gameObject.transform.position = startPos;
		StartCoroutine(MoveToPosition());
	}

	IEnumerator MoveToPosition()
	{
		bool isExecuted = false;
		while(this.gameObject.transform.localPosition != destPos)
		{
			// At 10 units per second a 5-unit path takes about 0.5 s, and the check below hides
			// the sprite and ends the loop once it is within 0.1 units.
			this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, destPos, 10 * Time.deltaTime);
			var distance = Vector3.Distance(this.gameObject.transform.position, destPos);
			if( distance<= 0.1 && !isExecuted)
			{
				this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				isExecuted = true;
				break;
				
			}

			yield return 0;
		}
	}
}
