/*
 * Lets the player drag a tagged object with the mouse and, on release, either snaps it back home
 * or slides it to destPos if Enter has been received. Update picks the reacting instance by name;
 * Enter and Levea toggle isCollided; MoveObject finishes the slide, posts MethodName and disables
 * the component.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 甯
/// </summary>
public class MovingObject : MonoBehaviour
{
	public Vector3 originalPos ;

	public Vector3 destPos;

	public string MethodName;
	
	public Vector3 TipsStart;

	public Vector3 TipsEnd;

	public AudioClip clipLand;

	public AudioClip ClipTips;

	private bool isMouseDown ;

	private Vector3 lastMousePosition = Vector3.zero ;

	private Vector3 originalPosition = Vector3.zero ; // 涓嶇┛ 鍒殑濮嬬粓鍘熷潥娉

	private bool isCollided;

	// 鐢ㄤ涓庡箙绡ょ殑 鍒ゆ柗鍙戠敓纰版挒 
	private string whowasclicked;

	private bool imMovingDontTouchMe ; //姝ゅ彉閲忓湪绉诲姩骞叉媻鏃舵眰 True 鍙互閬垮厤婊枩

	void Start()
	{
		if(ClipTips != null){
			SoundManager.instance.PlayLongEffect(ClipTips);
		}

		// Only the tip start is built here, at z -8; TipsEnd keeps its Inspector value, and both
		// are sent as a two-item list.
		TipsStart = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,-8);

		if(GameData.IsTips) {

			NotificationCenter.DefaultCenter().PostNotification(this,"DragTips_ShowTips",new List<Vector3>(){
					TipsStart,TipsEnd
				});
		}

		originalPosition = originalPos;
		NotificationCenter.DefaultCenter().AddObserver(this,"Enter" );
		NotificationCenter.DefaultCenter().AddObserver(this,"Levea" );
	}

	void Enter() {
		isCollided = true;
	}

	void Levea() {
		isCollided = false;
	}
	
	void Update()
	{
		//濡傛灉榧犳爣宸
		if (Input.GetMouseButtonDown (0)) {

			RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			// A zero-direction ray only reports the collider under the cursor. Every instance runs
			// this, so all of them record the same name, and the check below lets only the named
			// object continue.
			if(ray.collider!=null&& ray.collider.tag.Contains("Ingrediant"))
			{
				isMouseDown = true;
				whowasclicked = ray.collider.name;
			}
		}
		if (whowasclicked != gameObject.name)return;

		//濡傛灉榧犳爣鐚涳拷 寮曠敤 null  閲嶈 涓夋潯璇彞 噷 绗簩鏉¤彍鑳藉伐浣溿
		if (Input.GetMouseButtonUp (0)) {
			if(isMouseDown){
				isMouseDown = false;
				lastMousePosition = Vector3.zero;
			}
		}

		//濡傛灉榧犳爣 鎸変笅锛氬垯瀹炵幇鎷栨嫿 
		if (isMouseDown) {
			// Vector3.zero means there is no earlier sample, so the first drag frame only records
			// the cursor. Later frames place the object a deltaTime fraction of the way from the
			// last cursor point to the current one. For example, with a 0.02 s frame, a move from
			// (0,0) to (1,0) puts it at (0.02,0). The object keeps its own z.
			if (lastMousePosition != Vector3.zero) {
				Vector3 tempPos = Vector3.Lerp(lastMousePosition,Camera.main.ScreenToWorldPoint (Input.mousePosition),Time.deltaTime);
				tempPos = new Vector3(tempPos.x,tempPos.y,gameObject.transform.position.z);
				gameObject.transform.position = tempPos;
			}
			lastMousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} 
		else {
			if(!isCollided)
			{
				transform.position = originalPosition;
			}
			else
			{
				// The flag is set before the coroutine starts and is not cleared, so later frames
				// in this state start no second slide.
				if (!imMovingDontTouchMe) {

					imMovingDontTouchMe = true;
					StartCoroutine(MoveObject(gameObject.transform.position,destPos,0.3f));
				}
			}
		}
	}


	private IEnumerator MoveObject(Vector3 startPos,Vector3 endPos,float time)
	{
		float dur = 0;
		// Lerp clamps its factor, so when dur/time passes 1 on the last frame the object ends
		// exactly on endPos.
		while(dur <= time)
		{
			dur += Time.deltaTime;
			transform.position = Vector3.Lerp(startPos,endPos,dur/time);
			yield return null;
		}
		// 璋冪敤鍔ㄧ敾鎺ュ彛锛岃繑鍥炵殑鏁版嵁  
		if (!string.IsNullOrEmpty (MethodName)) {
			// The landing sound and the MethodName notification are both skipped when MethodName
			// is empty.
			if(clipLand != null)
			{
				SoundManager.instance.PlaySingle(clipLand);
			}
			NotificationCenter.DefaultCenter().PostNotification(this,MethodName);
		}
		// 閿姣
		gameObject.GetComponent<MovingObject>().enabled = false;

		isCollided = false;
	}



}
