/*
 * Drives a tappable spring roll: after the "SpringRollHit_ReadyToHit" notification arrives, each
 * left click over a 2D collider named like this object runs a squash-and-restore scale animation
 * and advances a hit counter. The first three hits swap the wrapper sprite to SpriteSpringRoll[1],
 * [2] and [3], with a touch sound and hit particle. The fourth hit spawns the finish particle and
 * destroys the roll, which posts the level-progress notification and the one named by MethodName.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// SpringRollHit.cs
/// Attach to spring roll prefab
/// </summary>

public class SpringRollHit : MonoBehaviour {

	public Vector3 PosOnPlate;
	public GameObject goParticles;
	public GameObject HitParticle;
	public GameObject FinishParticle;
	public Vector3 TipPos;	//	Position where tips will show up.
	public string MethodName;
	public AudioClip ClipTouch;
	public AudioClip StarEffect;
	public AudioClip ClipTips;
	public GameObject Wrapper;
	public GameObject Ingrediant1OnWrapper;
	public GameObject Ingrediant2OnWrapper;
	/// <summary>
	/// Counts completed hits; HitRoll picks its stage from this value and then increments it, so 0
	/// to 3 map to the four stages and any later value changes nothing visible.
	/// </summary>
	private int hitTime;
	public bool CanHit;
	
	public Sprite[] SpriteSpringRoll;	//	[0] = RawWrap, [1] = hitOnce, [2] = hitTwice, [3] = hitThree


	void Start () {
		if(ClipTips != null) {
			SoundManager.instance.PlayLongEffect(ClipTips);	
		}

		// Tips appear at the roll's x and y, with z fixed at -8.
		TipPos = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -8f);
		HitParticle.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, HitParticle.transform.position.z);
		// Takes HitParticle's z rather than FinishParticle's, so both particles end up at the same
		// depth.
		FinishParticle.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, HitParticle.transform.position.z);
	}

	void Awake()
	{
		// Awake runs before Start, so the observer is registered before this object's Start runs.
		NotificationCenter.DefaultCenter().AddObserver(this, "SpringRollHit_ReadyToHit");
	}


	public void SpringRollHit_ReadyToHit()
	{
		if(GameData.IsTips){
			NotificationCenter.DefaultCenter().PostNotification(this, "ClickTips_ShowTips", TipPos);
		}
		// Clicks are ignored until this flag is set.
		CanHit = true;
	}

	
	// Update is called once per frame
	void Update () {


		if(CanHit){

			if(Input.GetMouseButtonDown(0)){

				// A zero-direction ray at the clicked world point returns every 2D collider under
				// the cursor.
				RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

				RaycastHit2D hitCurrent = new RaycastHit2D();
				foreach(RaycastHit2D hit in hits){

					// Matching is by GameObject name, so any collider whose object shares this
					// name also triggers the hit.
					if(hit.collider.name == gameObject.name){
						hitCurrent = hit;
						break;
					} 
				}


				// If nothing matched, hitCurrent keeps its default value, whose collider is null.
				if(hitCurrent.collider != null){

					if(hitCurrent.collider.name == gameObject.name){
						StartCoroutine(HitRoll());				
					}	
				}
			}
		}
	}
	
	
	private IEnumerator HitRoll(){


		// With the collider off, no raycast matches during the animation, so clicks cannot start
		// overlapping HitRoll coroutines.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;

		//	animation.
		float originalScaleX = gameObject.transform.localScale.x;
		float originalScaleY = gameObject.transform.localScale.y;
		float originalScaleZ = gameObject.transform.localScale.z;

		float targetScaleX = originalScaleX * 1.4f;
		float targetScaleY = originalScaleY * 0.6f;
		float currentScaleX = originalScaleX;
		float currentScaleY = originalScaleY;

		// Each half of the squash lasts about 0.11 s. Lerping from the current value with t =
		// dur/time eases the motion; for example, at t = 0.5 X moves halfway from its current
		// value toward 1.4 times the original.
		float time = 0.11f;
		float dur = 0.0f;

		Ingrediant1OnWrapper.GetComponent<SpriteRenderer>().enabled = false;
		Ingrediant2OnWrapper.GetComponent<SpriteRenderer>().enabled = false;

		while (dur <= time) 
		{
			dur += Time.deltaTime;
			currentScaleX = Mathf.Lerp(currentScaleX, targetScaleX, dur / time);
			currentScaleY = Mathf.Lerp(currentScaleY, targetScaleY, dur / time);

			gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);

			yield return null;
		}

		dur = 0.0f;
		// The last pass runs with dur past time, so t is at least 1 and the scale lands exactly on
		// the original.
		while(dur <= time)
		{
			dur += Time.deltaTime;
			currentScaleX = Mathf.Lerp(currentScaleX, originalScaleX, dur / time);
			currentScaleY = Mathf.Lerp(currentScaleY, originalScaleY, dur / time);

			gameObject.transform.localScale = new Vector3(currentScaleX, currentScaleY, originalScaleZ);

			yield return null;
		}

		// Hits 0, 1 and 2 show sprites 1, 2 and 3; the sound and particle only play when
		// HitParticle is assigned.
		if(hitTime == 0)
		{
			if(HitParticle != null){

				if(ClipTouch != null){
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				GameObject particle = Instantiate(HitParticle);
				Destroy(particle, 1f);
			}
			
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[1];
			
		}
		else if(hitTime == 1)
		{
			if(HitParticle != null){

				if(ClipTouch != null){
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				GameObject particle = Instantiate(HitParticle);
				Destroy(particle, 1f);
			}
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[2];
			
		}
		else if(hitTime == 2)
		{
			if(HitParticle != null){

				if(ClipTouch != null){
					SoundManager.instance.PlaySingle(ClipTouch);
				}
				
				GameObject particle = Instantiate(HitParticle);
				Destroy(particle, 1f);
			}
			Wrapper.GetComponent<SpriteRenderer>().sprite = SpriteSpringRoll[3];
		}
		else if(hitTime == 3)
		{	
			// On the fourth hit, the finish particle lives for 2 seconds and FinishRoll removes
			// the roll.
			if(StarEffect != null)
			{
				SoundManager.instance.PlaySingle(StarEffect);
			}
			GameObject particle = Instantiate(FinishParticle);
			Destroy(particle, 2f);
			StartCoroutine(FinishRoll());
		}

		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		hitTime += 1;

		yield return 0;
	}
	
	
	private IEnumerator FinishRoll()
	{
		// Destroy takes effect at the end of the frame, so both notifications below still post
		// with this object as sender.
		Destroy(gameObject);
		NotificationCenter.DefaultCenter().PostNotification(this, "UI_GameProgress_UpdateLevel");
		NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
		
		yield return 0;
	}

	
	/// <summary>
	/// Moves localPosition toward PosOnPlate at 10 units per second and increments
	/// GameData.CurrentSushiPiece once at the start. Within 0.1 units it plays the star sound,
	/// spawns goParticles at the roll, posts the same two notifications as FinishRoll and stops
	/// without snapping to the exact point.
	/// </summary>
	private IEnumerator MoveToPosition(){

		bool isExecuted = false;

		Vector3 destPos = PosOnPlate;
		GameData.CurrentSushiPiece += 1;

		while(gameObject.transform.localPosition != destPos){

			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, destPos, 10 * Time.deltaTime);

			float distance = Vector3.Distance(gameObject.transform.localPosition, destPos);

			if(distance <= 0.1 && !isExecuted){
				SoundManager.instance.PlaySingle(StarEffect);
				GameObject particle = Instantiate(goParticles);
				particle.transform.position = gameObject.transform.position;

				NotificationCenter.DefaultCenter().PostNotification(this, "UI_GameProgress_UpdateLevel");
				NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
				isExecuted = true;
				break;
			}
			yield return 0;
		}

	}

}
