/*
 * Spawns the prefabs for each cooking stage of the current order and moves to the next stage when
 * the "SM_LoadNextStage" notification arrives. Start subscribes, fills GameData's cooking info and
 * builds the current stage. Advancing waits a second, plays the whip clip, flings every
 * "Ingrediant"-tagged object right, waits again, bumps GameData.CurrentStageIndex and reloads that
 * stage's list.
 */
using UnityEngine;
using System.Collections;

public class BaoZiStageManager : MonoBehaviour {

	public AudioClip clipWhip;

	// Use this for initialization
	void Start () 
	{		
		NotificationCenter.DefaultCenter().AddObserver(this, "SM_LoadNextStage");
		GameData.InitBaoZiCookingInfoList();
		SM_LoadCurrentStage();

	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void SM_LoadCurrentStage()
	{
		GameData.InitCookingObjectList(GameData.CurrentOrderID, GameData.CurrentStageIndex);
		
		foreach(BaseData.CookingObject target in GameData.CookingObjectList)
		{
			GameObject clone = (GameObject)Instantiate(Resources.Load(target.ObjectName));
			// Dropping "(Clone)" makes the instance name match the resource name, which name-based
			// lookups such as Destroyer_Me compare against.
			clone.name = clone.name.Replace("(Clone)", string.Empty);
		}

	}

	void SM_LoadNextStage()
	{
		StartCoroutine(SM_StartLoadNextStage());
	}

	IEnumerator SM_StartLoadNextStage()
	{
		yield return new WaitForSeconds(1.0f);

		GameData.CurrentSushiPiece = 0;

		if(clipWhip != null)
		{
			SoundManager.instance.PlaySingle(clipWhip);
		}


		GameObject[] thingsNeedToBeRemoved = GameObject.FindGameObjectsWithTag("Ingrediant");

		foreach(GameObject target in thingsNeedToBeRemoved)
		{
			target.GetComponent<Rigidbody2D>().velocity = Vector3.right * 100;
		}


		yield return new WaitForSeconds(1.0f);
		GameData.CurrentStageIndex++;
		GameData.InitCookingObjectList(GameData.CurrentOrderID, GameData.CurrentStageIndex);
		// No objects left means the order's stages are done, so "UI_CountDown_Hide" and
		// "UI_Next_Show" are posted.
		if(GameData.CookingObjectList.Count <= 0)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
		}
		
		foreach(BaseData.CookingObject target in GameData.CookingObjectList)
		{
			GameObject clone = (GameObject)Instantiate(Resources.Load(target.ObjectName));
			clone.name = clone.name.Replace("(Clone)", string.Empty);
		}

	}

}
