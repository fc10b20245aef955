/*
 * A draggable object matched to the card that shares its ObjectName. While dragged it follows the
 * mouse. On release it either goes back to its start position with a wrong clip, or, if the
 * matching card reported it inside, posts MatchCard_Complete and destroys itself.
 */
using System;
using UnityEngine;

public class MatchObject : MonoBehaviour
{
	public string ObjectName;

	public bool isMouseDown;

	private bool isCollided;

	private Vector3 lastMousePosition = Vector3.zero;

	private Vector3 originalPosition = Vector3.zero;

	public AudioClip[] ClipsWrong;

	private string whowasclicked;

	private void Start()
	{
		this.originalPosition = base.gameObject.transform.position;
	}

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "MatchObject_Enter");
		NotificationCenter.DefaultCenter().AddObserver(this, "MatchObject_Leave");
	}

	private void MatchObject_Enter(Notification noti)
	{
		string name = (string)noti.data;
		if (this.ObjectName == name)
		{
			this.isCollided = true;
		}
	}

	private void MatchObject_Leave(Notification noti)
	{
		string name = (string)noti.data;
		if (this.ObjectName == name)
		{
			this.isCollided = false;
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
			{
				this.isMouseDown = true;
				this.whowasclicked = hit.collider.name;
			}
		}
		// Every instance sees the click, so only the object whose name equals the hit collider's
		// name goes on.
		if (this.whowasclicked != base.gameObject.name)
		{
			return;
		}
		if (Input.GetMouseButtonUp(0) && this.isMouseDown)
		{
			this.isMouseDown = false;
			this.lastMousePosition = Vector3.zero;
		}
		if (this.isMouseDown)
		{
			if (this.lastMousePosition != Vector3.zero)
			{
				Vector3 deltaMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) - this.lastMousePosition;
				base.gameObject.transform.position += deltaMousePosition;
			}
			this.lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		else if (!this.isCollided)
		{
			if (base.transform.position != this.originalPosition)
			{
				base.transform.position = this.originalPosition;
				SoundManager.instance.PlayLongEffect(this.ClipsWrong[UnityEngine.Random.Range(0, this.ClipsWrong.Length)]);
			}
		}
		else
		{
			// This is reached on the first frame after release while the object is inside its
			// card; destroying the object stops further posts.
			NotificationCenter.DefaultCenter().PostNotification(this, "MatchCard_Complete", this.ObjectName);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
