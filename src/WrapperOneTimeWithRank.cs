/*
 * Places one ingredient from the scoop onto a wrapper and ranks the drop by how close the scoop
 * center lands to the ingrediant1 target. It acts only while GameData.FillIndex is 2. During a
 * drag it moves the tips and anchor markers onto the target and shows one to three hearts. A
 * release within distanceDemanded places the ingredient, writes the piece's distance and position
 * into GameData, resets FillIndex to 1, enables SpringRollHit and disables this component.
 */
using System;
using UnityEngine;

public class WrapperOneTimeWithRank : MonoBehaviour
{
	public string strScoopCenter;
	public string strScoop;
	public string strTips;
	public string strAnchor;
	public string strIngrediant1OnScoop;
	
	private GameObject tips;
	private GameObject scoopCenter;
	private GameObject scoop;
	private GameObject ingrediant1OnScoop;

	public float distanceDemanded;
	public Vector3 TipPos;
	public AudioClip clipTouch;

	private Sprite spt1Heart;
	private Sprite spt2Heart;
	private Sprite spt3Heart;
	private Vector3 originalScoopPos;
	public GameObject ingrediant1;
	private Vector3 actualPoint1;
	private Vector3 actualPoint2;
	private float distance1Drop;
	private float distance2Drop;
	private bool isDragingScoop;
	private string whowasclicked;
	private GameObject anchor;

	public int PieceIndex = 1;
	
	private void Start ()
	{
		spt1Heart = Resources.Load<Sprite>("circle1Heart");
		spt2Heart = Resources.Load<Sprite>("circle2Heart");
		spt3Heart = Resources.Load<Sprite>("circle3Heart");
		
		scoopCenter = GameObject.Find(strScoopCenter);
		scoop = GameObject.Find(strScoop);
		ingrediant1OnScoop = GameObject.Find(strIngrediant1OnScoop);
		
		// The scoop's start position is saved so a finished drop can put the scoop back there.
		originalScoopPos = scoop.transform.position;

		tips = GameObject.Find(strTips);
		anchor = GameObject.Find(strAnchor);
		
		// This uses this object's x and y with a fixed z of -8, and it is sent as the data of
		// "ClickTips_ShowTips".
		TipPos = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-8f);
	}
	
	private void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(point,Vector2.zero);
				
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
			
			// Outside step 2, distance1 stays 0 and passes this test, so the FillIndex check right
			// after is what returns early.
			if(distance1<distanceDemanded)
			{
				if(GameData.FillIndex!=2)
				{
					return;
				}
				scoop.GetComponent<SpriteRenderer>().enabled = false;
				if(GameData.FillIndex==2)
				{
					ingrediant1OnScoop.GetComponent<SpriteRenderer>().enabled = true;
				}
				tips.GetComponent<SpriteRenderer>().enabled = true;
				// The hearts follow thirds of distanceDemanded. With distanceDemanded 3, a
				// distance of 2.5 shows one heart, 1.5 shows two and 0.5 shows three. A distance
				// of exactly 1 or 2 matches no band and keeps the last sprite.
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
			// This branch runs on every frame without a drag, so the drop is taken as soon as the
			// released scoop sits within distanceDemanded.
			if(GameData.FillIndex!=2)
			{
				return;
			}
			
			float distance = 0;
			if(GameData.FillIndex==2)
			{
				distance = Vector2.Distance(scoopCenter.transform.position,ingrediant1.transform.position);
			}
			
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
					// Both drop distances get the same value, so the averaged piece distance
					// equals this distance, and both stored positions are the same point.
					distance1Drop = distance;
					distance2Drop = distance;
					ingrediant1.GetComponent<SpriteRenderer>().enabled = true;
					// The ingredient lands on the scoop center at z -0.6.
					actualPoint1 = new Vector3(actualPoint.x,actualPoint.y,-0.6f);
					ingrediant1.transform.position = actualPoint1;
					GameData.FillIndex=1;
					GameData.CurrentSushiPiece=2;
					GetComponent<SpringRollHit>().enabled = true;
					GetComponent<SpringRollHit>().CanHit = true;
					if(GameData.IsTips)
					{
						NotificationCenter.DefaultCenter().PostNotification(this,"ClickTips_ShowTips",TipPos);
					}
					// Disabling this component stops its Update, so the results are written only
					// once while SpringRollHit takes input with CanHit set.
					GetComponent<WrapperOneTimeWithRank>().enabled = false;
					scoop.GetComponent<SpriteRenderer>().enabled = false;
					anchor.GetComponent<SpriteRenderer>().enabled = false;
					
					// PieceIndex 1 or 2 picks which GameData slots get the result; any other value
					// stores nothing.
					if(PieceIndex==1)
					{
						GameData.Piece1Distance = (distance1Drop+distance2Drop)/2f;
						GameData.Piece1Pos1 = ingrediant1.transform.localPosition;
						GameData.Piece1Pos2 = ingrediant1.transform.localPosition;
					}
					else if(PieceIndex==2)
					{
						GameData.Piece2Distance = (distance1Drop+distance2Drop)/2f;
						GameData.Piece2Pos1 = ingrediant1.transform.localPosition;
						GameData.Piece2Pos2 = ingrediant1.transform.localPosition;
					}
					NotificationCenter.DefaultCenter().PostNotification(this,"UI_GameProgress_UpdateLevel");
				}
			}
		}
	}
	
}
