/*
 * Places two ingredients in turn from the scoop onto a wrapper and ranks each drop by how close
 * the scoop center lands to its target. GameData.FillIndex picks the target: 2 means ingrediant1
 * and 4 means ingrediant2. At any other value Update only tracks the drag. During a drag it shows
 * one to three hearts at the target, and a release within distanceDemanded places that ingredient.
 * The first drop moves FillIndex to 3, the step at which PutTogetherScoop takes the second bowl.
 * The second drop stores the averaged results in GameData, resets FillIndex to 1, enables
 * SpringRollHit and disables this component.
 */
using System;
using UnityEngine;

public class WrapperWithRank : MonoBehaviour
{
	public string strScoopCenter;
	public string strScoop;
	public string strTips;
	public string strAnchor;
	public string strIngrediant1OnScoop;
	public string strIngrediant2OnScoop;

	public Vector3 TipPos;
	
	private GameObject tips;
	private GameObject scoopCenter;
	private GameObject scoop;
	private GameObject anchor;
	private GameObject ingrediant1OnScoop;
	private GameObject ingrediant2OnScoop;

	public float distanceDemanded;
	
	public AudioClip clipTouch;

	private Sprite spt1Heart;
	private Sprite spt2Heart;
	private Sprite spt3Heart;
	private Vector3 originalScoopPos;
	public GameObject ingrediant1;
	public GameObject ingrediant2;
	private Vector3 actualPoint1;
	private Vector3 actualPoint2;
	private float distance1Drop;
	private float distance2Drop;
	private bool isDragingScoop;
	private string whowasclicked;

	public int PieceIndex = 1;
	
	private void Start ()
	{
		spt1Heart = Resources.Load<Sprite>("circle1Heart");
		spt2Heart = Resources.Load<Sprite>("circle2Heart");
		spt3Heart = Resources.Load<Sprite>("circle3Heart");
		
		scoopCenter = GameObject.Find(strScoopCenter);
		scoop = GameObject.Find(strScoop);
		anchor = GameObject.Find(strAnchor);
		ingrediant1OnScoop = GameObject.Find(strIngrediant1OnScoop);
		ingrediant2OnScoop = GameObject.Find(strIngrediant2OnScoop);
		
		originalScoopPos = scoop.transform.position;

		tips = GameObject.Find(strTips);
		
		TipPos = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-8f);
	}
	
	private void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(point,Vector2.zero);
				
			// Any collider with "scoop" in its name, in any letter case, starts a drag. A press
			// anywhere else leaves the flag unchanged.
			if (hit.collider != null && hit.collider.name.ToLower().Contains("scoop"))
			{
				isDragingScoop = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(isDragingScoop)
			{
				isDragingScoop = false;
			}
		}
		
		if(isDragingScoop)
		{
			float distance1 = 0;
			if(GameData.FillIndex==2)
			{
				if(tips!=null)
				{
					tips.transform.position = ingrediant1.transform.position;
					anchor.transform.position = new Vector3(ingrediant1.transform.position.x,ingrediant1.transform.position.y,anchor.transform.position.z);
					anchor.GetComponent<SpriteRenderer>().enabled = true;
				}
				distance1 = Vector2.Distance(scoopCenter.transform.position,ingrediant1.transform.position);
			}
			else if(GameData.FillIndex==4)
			{
				tips.transform.position = ingrediant2.transform.position;
				anchor.transform.position = new Vector3(ingrediant2.transform.position.x,ingrediant2.transform.position.y,anchor.transform.position.z);
				anchor.GetComponent<SpriteRenderer>().enabled = true;
				distance1 = Vector2.Distance(scoopCenter.transform.position,ingrediant2.transform.position);
			}
			
			// Outside steps 2 and 4, distance1 stays 0 and passes this test, and then the step
			// check returns.
			if(distance1<distanceDemanded)
			{
				if(GameData.FillIndex!=2 && GameData.FillIndex!=4)
				{
					return;
				}
				scoop.GetComponent<SpriteRenderer>().enabled = false;
				if(GameData.FillIndex==2)
				{
					ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = true;
				}
				else if(GameData.FillIndex==4)
				{
					ingrediant2OnScoop.GetComponent<SpriteRenderer>().enabled = true;
				}
				
				tips.GetComponent<SpriteRenderer>().enabled = true;
				// With distanceDemanded 3, a distance of 2.5 shows one heart, 1.5 shows two and
				// 0.5 shows three. A value exactly on a third, or exactly 0, matches no band and
				// keeps the last sprite.
				if(distance1>distanceDemanded*2/3f && distance1<distanceDemanded)
				{
					tips.GetComponent<SpriteRenderer>().sprite = spt1Heart;
				}
				else if(distance1>distanceDemanded*1/3f && distance1<distanceDemanded*2/3f)
				{
					tips.GetComponent<SpriteRenderer>().sprite = spt2Heart;
				}
				else if(distance1>0 && distance1<distanceDemanded*1/3f)
				{
					tips.GetComponent<SpriteRenderer>().sprite = spt3Heart;
				}
				
			}
			else
			{
				scoop.GetComponent<SpriteRenderer>().enabled = true;
				tips.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		else
		{
			if(GameData.FillIndex!=2 && GameData.FillIndex!=4)
			{
				return;
			}
			
			float distance = 0;
			if(GameData.FillIndex==2)
			{
				distance = Vector2.Distance(scoopCenter.transform.position,ingrediant1.transform.position);
			}
			else if(GameData.FillIndex==4)
			{
				distance = Vector2.Distance(scoopCenter.transform.position,ingrediant2.transform.position);
			}
			
			// This check runs on every frame without a drag. Putting the scoop back and changing
			// FillIndex stop the same drop from being taken twice.
			if(distance<distanceDemanded)
			{
				scoop.GetComponent<SpriteRenderer>().enabled = true;
				Vector3 actualPoint = scoopCenter.transform.position;
				tips.GetComponent<SpriteRenderer>().enabled = false;
				scoop.transform.position = originalScoopPos;
				if(GameData.FillIndex==2)
				{
					if(clipTouch!=null)
					{
						SoundManager.instance.PlaySingle(clipTouch);
					}
					ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = false;
					// distance1Drop must survive until the second drop, so both drops have to go
					// through this same component instance.
					distance1Drop = distance;
					ingrediant1.GetComponent<SpriteRenderer>().enabled = true;
					actualPoint1 = new Vector3(actualPoint.x,actualPoint.y,-0.6f);
					ingrediant1.transform.position = actualPoint1;
					anchor.GetComponent<SpriteRenderer>().enabled = false;
					// Step 3 belongs to the scoop refill, and this component stays idle until
					// FillIndex reaches 4.
					GameData.FillIndex++;
				}
				else if(GameData.FillIndex==4)
				{
					if(clipTouch!=null)
					{
						SoundManager.instance.PlaySingle(clipTouch);
					}
					ingrediant2OnScoop.GetComponent<SpriteRenderer>().enabled = false;
					distance2Drop = distance;
					ingrediant2.GetComponent<SpriteRenderer>().enabled = true;
					// The second ingredient gets z -0.7, a smaller z than the first ingredient's
					// -0.6.
					actualPoint2 = new Vector3(actualPoint.x,actualPoint.y,-0.7f);
					ingrediant2.transform.position = actualPoint2;
					anchor.GetComponent<SpriteRenderer>().enabled = false;
					GameData.FillIndex=1;
					GameData.CurrentSushiPiece=2;
					GetComponent<SpringRollHit>().enabled = true;
					GetComponent<SpringRollHit>().CanHit = true;
					if(GameData.IsTips)
					{
						NotificationCenter.DefaultCenter().PostNotification(this,"ClickTips_ShowTips",TipPos);
					}
					// Disabling this component ends its Update, so the results are written only
					// once, and SpringRollHit is left enabled with CanHit set.
					GetComponent<WrapperWithRank>().enabled = false;
					scoop.GetComponent<SpriteRenderer>().enabled = false;
					
					if(PieceIndex==1)
					{
						// The two drop distances are averaged, so 0.4 and 1.0 give 0.7. PieceIndex
						// 1 or 2 picks the GameData slots that receive it, and any other value
						// stores nothing.
						GameData.Piece1Distance = (distance1Drop+distance2Drop)/2f;
						GameData.Piece1Pos1 = ingrediant1.transform.localPosition;
						GameData.Piece1Pos2 = ingrediant2.transform.localPosition;
					}
					else if(PieceIndex==2)
					{
						GameData.Piece2Distance = (distance1Drop+distance2Drop)/2f;
						GameData.Piece2Pos1 = ingrediant1.transform.localPosition;
						GameData.Piece2Pos2 = ingrediant2.transform.localPosition;
					}
					NotificationCenter.DefaultCenter().PostNotification(this,"UI_GameProgress_UpdateLevel");
				}
			}
		}
	}
	
}
