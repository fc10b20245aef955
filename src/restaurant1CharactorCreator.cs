using UnityEngine;

public class restaurant1CharactorCreator : MonoBehaviour {

	public GameObject[] charactorSit;
	// Use this for initialization
	void Start () {

		// CurrentCharactorIndex must lie within the charactorSit array.
		Instantiate (charactorSit [GameData.CurrentCharactorIndex]);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
