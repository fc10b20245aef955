/*
 * Manages one customer's walk to a table. Awake spawns the waiting animal for
 * GameData.CurrentCharactorIndex and subscribes to a notification that sets isExist.
 * CreateAWalking starts Spawn unless isExist is true. Spawn swaps the waiting animal for a
 * mirrored walker and, within 0.5 units of the target x, replaces it with a sitting animal above
 * the table's chairRight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class restaurantCharactorCreator : MonoBehaviour {

	public Rigidbody2D[] walkingToCreate;
	public GameObject[] animalToCreate;
	public GameObject[] animalSittingToCreate;

	private GameObject currentSitting;
	private GameObject currentAnimal;
	private Rigidbody2D currentWalking;

	private float endPosX;
	private bool isExist;
	private string tableName = "Left";
	// Use this for initialization
	void Awake () {
		CreateAnAnimal ();
        NotificationCenter.DefaultCenter().AddObserver(this, "CharactorCreator_RefreshIsExist");
	}

    void Start() 
    {
    }

    void CharactorCreator_RefreshIsExist(Notification noti)
    {
        // The payload must be a bool or the cast throws. While it is true, new walks are refused.
        isExist = (bool)noti.data;
    }
    
	void CreateAnAnimal(){
		currentAnimal = Instantiate (animalToCreate [GameData.CurrentCharactorIndex]);
		currentAnimal.GetComponent<Animator> ().SetTrigger ("WantaTable");
	}

    public void CreateAWalking(float _endPosX, string _tableName)
    {
        if (isExist)
        {
            return;
        }
        endPosX = _endPosX;
        tableName = _tableName;
        StartCoroutine("Spawn");
    }
    

	public void CreateAnimalSitting(){
		Vector3 pos = GameObject.Find(tableName).transform.Find ("chairRight").position;
		Vector3 posAnimalSitting = new Vector3 (pos.x, pos.y+0.7f, pos.z);
		currentSitting = Instantiate (animalSittingToCreate [GameData.CurrentCharactorIndex], posAnimalSitting, Quaternion.identity);
	}

	IEnumerator Spawn(){
		currentWalking = Instantiate (walkingToCreate [GameData.CurrentCharactorIndex]);
        if (currentAnimal != null)
        {
            Destroy(currentAnimal);
        }
        Vector3 scale = currentWalking.transform.localScale;
		scale.x *= -1;
		currentWalking.transform.localScale = scale;

		float speed = getSpeed (tableName);
		currentWalking.velocity = new Vector2 (speed, 0);

		// A destroyed walker compares equal to null, which ends the loop after the sitting animal
		// is placed. A walker destroyed elsewhere also ends it, with no sitting animal.
		while (currentWalking != null) {
			
			if (Mathf.Abs (currentWalking.transform.position.x - endPosX) <= 0.5f) {
				Destroy (currentWalking.gameObject);
				CreateAnimalSitting ();
			}
			yield return null;
		}
	}

	/// <summary>
	/// Matching ignores case and runs in order, so a name with both "left" and "right" gets 2. A
	/// name with none of the three words gets 6.
	/// </summary>
	private float getSpeed(string tableName){
		if (tableName.ToLower ().Contains ("left")) {
			return 2;
		} else if (tableName.ToLower ().Contains ("middle")) {
			return 4;
		} else if (tableName.ToLower ().Contains ("right")) {
			return 6;
		}
		return 6;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
