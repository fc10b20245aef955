/*
 * Loads the prefabs for each stage of the current spring-roll order. On Start it reads the recipes
 * and instantiates the current stage's objects by resource name. On "SM_LoadNextStage" it waits a
 * second, pushes the tagged ingredients off to the right, waits again, advances the stage and
 * loads the next step's objects. When the next step yields no objects, it posts notifications to
 * hide the countdown and show the Next button.
 */
using System;
using BaseData;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpringRollStageManager : MonoBehaviour {
    public AudioClip clipWhip;

	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter().AddObserver(this, "SM_LoadNextStage");
        // The recipe list has to be read before the stage's object list can be looked up by order
        // ID.
        GameData.InitSpringRollCookingInfoList();
        SM_LoadCurrentStage();
    }
    
    // Update is called once per frame
	void Update () {
	
	}

    private void SM_LoadCurrentStage() {
        GameData.InitCookingObjectList(GameData.CurrentOrderID, GameData.CurrentStageIndex);
        foreach (CookingObject co in GameData.CookingObjectList) {
            GameObject loadObject = (GameObject)Instantiate(Resources.Load(co.ObjectName));
            // Removes the "(Clone)" suffix so that each instance carries the prefab's exact name.
            loadObject.name = loadObject.name.Replace("(Clone)", string.Empty);
        }
    }

    private void SM_LoadNextStage() {
        StartCoroutine(SM_StartLoadNextStage());        
    }

    IEnumerator SM_StartLoadNextStage() {
        yield return new WaitForSeconds(1f);

        GameData.CurrentSushiPiece = 0;
        if (clipWhip != null) {
            SoundManager.instance.PlaySingle(clipWhip);
        }

        // Every object tagged Ingrediant must carry a Rigidbody2D for this push.
        GameObject[] thingsNeedToBeRemoved = GameObject.FindGameObjectsWithTag("Ingrediant");        
        foreach (GameObject go in thingsNeedToBeRemoved) {
            go.GetComponent<Rigidbody2D>().velocity = Vector3.right * 100f;
        }

        yield return new WaitForSeconds(1f);

        // E.g. after stage 5 this becomes 6, past Step5, so the list comes back empty and the Next
        // button is shown.
        GameData.CurrentStageIndex++;        

        // Refresh stage data.
        GameData.InitCookingObjectList(GameData.CurrentOrderID, GameData.CurrentStageIndex);
        if (GameData.CookingObjectList.Count <= 0) {
            // Hide the CountDown
            NotificationCenter.DefaultCenter().PostNotification(this, "UI_CountDown_Hide");
            // Show Next button.
            NotificationCenter.DefaultCenter().PostNotification(this, "UI_Next_Show");
        }

        foreach (CookingObject co in GameData.CookingObjectList) {
            GameObject loadObject = (GameObject)Instantiate(Resources.Load(co.ObjectName));
            loadObject.name = loadObject.name.Replace("(Clone)", string.Empty);
        }
    }
}
