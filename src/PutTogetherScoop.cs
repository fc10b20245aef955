/*
 * Runs a draggable scoop that picks up two ingredients in order, keyed on the shared step counter
 * GameData.FillIndex. A "PutTogetherScoop_Enter" notification carries the name of the touched
 * object, and Fill then shows the matching ingredient on the scoop and advances the step. Update
 * drags this object with the mouse while it is the last clicked "scoop" collider.
 * "FinishThisStage" only reposts "SM_LoadNextStage".
 */
using System;
using UnityEngine;

public class PutTogetherScoop : MonoBehaviour
{
	public string FirstBowlName;
	public string SecondBowlName;
	public GameObject Ingrediant1OnScoop;
	public GameObject Ingrediant2OnScoop;
	public string interactPreName;
	public string secondObject;
	public AudioClip clipBrush;
	public AudioClip ClipTips;
	private string whoDidITouch;
	public bool isMouseDown;
	private bool isCollided;
	private string whowasclicked;
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 originalPosition = Vector3.zero;
	
	private void Start ()
	{
		if(ClipTips!=null)
		{
			SoundManager.instance.PlayLongEffect(ClipTips);
		}
	}

	private void Awake ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_Enter") ;
		NotificationCenter.DefaultCenter().AddObserver(this, "FinishThisStage") ;
		NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_CreateSecond");
	}

	private void PutTogetherScoop_Enter(Notification noti)
	{
		// The notification data must be the touched object's name as a string.
		whoDidITouch = (string)noti.data;
		isCollided = true;
		Fill();
	}

	public void PutTogetherScoop_CreateSecond()
	{
		this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		Destroy(GameObject.Find(interactPreName+"1"));
		var scoopTwo = Instantiate(Resources.Load(interactPreName+"2")) as GameObject;
		scoopTwo.name = scoopTwo.name.Replace("(Clone)",string.Empty);
	}
	
	

	/// <summary>
	/// Step 1 accepts only FirstBowlName and step 3 only SecondBowlName. Each match moves FillIndex
	/// to 2 or 4, the steps where the wrapper components wait for the drop. Touches at other steps
	/// or from other objects are ignored.
	/// </summary>
	private void Fill()
	{
		if(GameData.FillIndex==1 && whoDidITouch==FirstBowlName)
		{
			if(clipBrush!=null)
			{
				SoundManager.instance.PlaySingle(clipBrush);
			}
			Ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = true;
			Ingrediant2OnScoop.GetComponent<SpriteRenderer>().enabled = false;
			GameData.FillIndex++;
		}
		else if(GameData.FillIndex==3 && whoDidITouch==SecondBowlName)
		{
			if(clipBrush!=null)
			{
				SoundManager.instance.PlaySingle(clipBrush);
			}
			Ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = false;
			Ingrediant2OnScoop.GetComponent<SpriteRenderer>().enabled = true;
			GameData.FillIndex++;
		}
	}

	private void FinishThisStage()
	{
		NotificationCenter.DefaultCenter().PostNotification(this,"SM_LoadNextStage");
	}

	private void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
				Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast(point,Vector2.zero);
				
				if (hit.collider != null && hit.collider.name.ToLower().Contains("scoop"))
				{
					isMouseDown = true;
					whowasclicked = hit.collider.name;
				}
		}
		// whowasclicked keeps the last scoop that was hit, so a click on nothing leaves it as it
		// was. Scoops with another name stop here.
		if (whowasclicked != this.gameObject.name)return;
		
		if(Input.GetMouseButtonUp(0))
		{
			if(isMouseDown)
			{
				isMouseDown = false;
				lastMousePosition = Vector3.zero;
			}
		}

		if(isMouseDown)
		{
			// Zero marks the first drag frame, so the object only follows the mouse from the next
			// frame on. If the cursor goes from (1,1) to (1.5,1), the object shifts 0.5 on x.
			if(lastMousePosition != Vector3.zero)
			{
				GameObject.Find(whowasclicked).transform.position+=(Camera.main.ScreenToWorldPoint(Input.mousePosition)-lastMousePosition);
			}
			lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
}
