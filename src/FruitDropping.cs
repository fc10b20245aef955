/*
 * Drives one falling ingredient that the player drags to a basket. It starts falling at a set
 * speed and learns from BasketCategory notifications whether it is over the basket matching its
 * Type. On release it either drops away and is destroyed, or snaps to that basket's drop point,
 * falls under physics, plays a correct clip, posts CategoryObjectEmiter_Correct and is destroyed.
 * Every instance receives the mouse input and the notifications, so each one filters by comparing
 * names with its own.
 */
using System;
using UnityEngine;

public class FruitDropping : MonoBehaviour
{
	public string Type;

	private string BasketName;

	private string DropPosName;

	private bool isMouseDown;

	private bool isCollided;

	private Vector3 lastMousePosition = Vector3.zero;

	private Vector3 originalPosition = Vector3.zero;

	private string whowasclicked;

	private GameObject Basket;

	public AudioClip[] ClipsCorrect;

	public AudioClip[] ClipsWrong;

	private bool hasMoveToDropPoint;

	private bool Triggered;

	public GameObject SmokeParticle;

	public GameObject StarsParticle;

	private void Start()
	{
		this.originalPosition = base.transform.position;
		// Type picks which basket and drop point objects are looked up by name; only Fruit and
		// Vegetable are mapped.
		if (this.Type == "Fruit")
		{
			this.BasketName = "FruitBasket";
			this.DropPosName = "FruitDropPos";
		}
		else if (this.Type == "Vegetable")
		{
			this.BasketName = "VegetableBasket";
			this.DropPosName = "VegetableDropPos";
		}
		this.Basket = GameObject.Find(this.BasketName);
		base.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.down * 2f;
	}

	private void FruitDropping_Enter(Notification noti)
	{
		// The data has the form name_type. isCollided is set only when both parts match this
		// object; for example, Apple123_Fruit matches an object named Apple123 whose Type is
		// Fruit.
		string[] s = ((string)noti.data).Split('_');
		string name = s[0];
		string type = s[1];
		if (name == base.gameObject.name && type == this.Type)
		{
			this.isCollided = true;
		}
	}

	private void FruitDropping_Exit(Notification noti)
	{
		string[] s = ((string)noti.data).Split('_');
		string name = s[0];
		string type = s[1];
		if (name == base.gameObject.name && type == this.Type)
		{
			this.isCollided = false;
		}
	}

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "FruitDropping_Enter");
		NotificationCenter.DefaultCenter().AddObserver(this, "FruitDropping_Exit");
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// Every instance runs this raycast and records the same clicked name, so the check
			// below lets only the clicked object go on.
			if (hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
			{
				this.isMouseDown = true;
				this.whowasclicked = hit.collider.name;
			}
		}
		if (this.whowasclicked != base.gameObject.name)
		{
			return;
		}
		// Triggered marks that a drag has ended, so the release branch below runs on later frames.
		if (Input.GetMouseButtonUp(0) && this.isMouseDown)
		{
			this.isMouseDown = false;
			this.lastMousePosition = Vector3.zero;
			this.Triggered = true;
		}
		if (this.isMouseDown)
		{
			// A zero lastMousePosition marks the first drag frame, when no delta exists yet.
			// Making the body Static keeps physics from moving it while it is dragged.
			if (this.lastMousePosition != Vector3.zero)
			{
				base.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
				Vector3 deltaMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) - this.lastMousePosition;
				GameObject go = GameObject.Find(this.whowasclicked);
				go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, -8f);
				go.transform.position += deltaMousePosition;
			}
			this.lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		else if (this.Triggered)
		{
			// When released outside the matching basket, it falls away faster with its collider
			// off and is destroyed two seconds later.
			if (!this.isCollided)
			{
				base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, -8f);
				base.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
				base.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.down * 4f;
				base.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
				UnityEngine.Object.Destroy(base.gameObject, 2f);
			}
			else
			{
				// Disabling this component further down stops Update, so this branch runs only on
				// the release frame.
				if (!this.hasMoveToDropPoint)
				{
					Vector3 dropPos = GameObject.Find(this.DropPosName).transform.position;
					base.gameObject.transform.position = new Vector3(dropPos.x, dropPos.y, UnityEngine.Random.Range(-0.2f, -0.9f));
					this.hasMoveToDropPoint = true;
				}
				base.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
				base.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
				base.gameObject.GetComponent<Rigidbody2D>().AddTorque(80f);
				base.gameObject.GetComponent<PolygonCollider2D>().isTrigger = false;
				SoundManager.instance.PlaySingle(this.ClipsCorrect[UnityEngine.Random.Range(0, this.ClipsCorrect.Length)]);
				UnityEngine.Object.Destroy(base.gameObject, 1f);
				base.gameObject.GetComponent<FruitDropping>().enabled = false;
				base.gameObject.transform.parent = this.Basket.transform;
				NotificationCenter.DefaultCenter().PostNotification(this, "CategoryObjectEmiter_Correct");
				UnityEngine.Object.Instantiate<GameObject>(this.StarsParticle, base.gameObject.transform.position, Quaternion.identity);
			}
		}
	}
}
