/*
 * Drives a character's face animations from notifications like those MovingObject3 posts by
 * default, and counts the pieces eaten. afterEat picks a good or bad reaction from the star
 * values. afterExpression unlocks the next piece and posts the result after two pieces.
 */
using UnityEngine;
using System.Collections;

//浜轰綋锛 绯婚う涔嬪悗锛 琛ㄦ儏鐨勬敼鍙 銆
public class charactorEat : MonoBehaviour {

	private Animator animator;

	private string sushiName;

	private string baseName;

	private int index;

	private string nextSushiName;

	private int sushiCount;


	public AudioClip clipEat;

	public AudioClip[] clipTasteGood;

	public AudioClip[] clipTasteBad;

	public GameObject goGood;

	public GameObject goBad;

	// Use this for initialization
	void Start () {
		GameData.CalculateStars(GameData.FriedType.HaveFried);

		animator = GetComponent<Animator>();
		NotificationCenter.DefaultCenter().AddObserver(this,"charactorEat_OpenMouth");
		NotificationCenter.DefaultCenter().AddObserver(this,"charactorEat_Eat");
		NotificationCenter.DefaultCenter().AddObserver(this,"charactorEat_Normal");
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void charactorEat_OpenMouth()
	{
		animator.SetTrigger("openMouth");
	}

	public void charactorEat_Eat(Notification noti)
	{
		sushiName = (string)noti.data;
		// The name must be base_index. For example, sushi_1 gives base sushi, index 1 and next
		// piece sushi_2. A name without an underscore, or with a non-numeric index, throws here.
		baseName = sushiName.Split(new char[]{'_'})[0];
		index = int.Parse(sushiName.Split(new char[]{'_'})[1]);
		nextSushiName = baseName+"_"+(index+1).ToString();

		GameObject sushi = GameObject.Find(sushiName);
		if(sushi!=null)
		{
			Destroy(sushi);
		}

		animator.SetTrigger("eat");

		SoundManager.instance.PlaySingle(clipEat);
	}

	public void charactorEat_Normal()
	{
		animator.SetTrigger("normalFace");
	}

	public void afterEat()
	{
		sushiCount++;

		int star = 0 ;
		// Contains checks the whole name, so a 1 anywhere picks Piece1Star. If neither digit
		// appears, star stays 0 and the reaction is bad.
		if (sushiName.Contains("1")) {
			star = GameData.Piece1Star;
				}
		else if (sushiName.Contains("2")) {
			star = GameData.Piece2Star;
		}
		
		if(star > 1)
		{
			StartCoroutine(tasteGood());
		}
		else
		{
			StartCoroutine(tasteBad());
		}
	}

	void afterExpression()
	{
		// Pieces unlock in order: the next piece's drag is enabled only after piece 0 or 1.
		if (index <= 1) {
			GameObject.Find (nextSushiName).GetComponent<MovingObject3> ().enabled = true;
		}

		if (sushiCount >= 2) {

			NotificationCenter.DefaultCenter().PostNotification(this,"WinOrLose_Result");
		}
	}

	IEnumerator tasteGood()
	{
		yield return new WaitForSeconds(.5f);

		if(goGood!=null)
		{
			Instantiate(goGood);
		}

		// Random.Range with ints excludes the upper bound, so any clip in the array can play.
		SoundManager.instance.PlayLongEffect(clipTasteGood[Random.Range(0,clipTasteGood.Length)]);

		animator.SetTrigger("tasteGood");
	}

	IEnumerator tasteBad()
	{
		yield return new WaitForSeconds(.1f);

		if(goBad!=null)
		{
			Instantiate(goBad);
		}

		SoundManager.instance.PlayLongEffect(clipTasteBad[Random.Range(0,clipTasteBad.Length)]);

		animator.SetTrigger("tasteBad");
	}
}
