using UnityEngine;

/// <summary>
/// Removes the whole object once the set seconds have passed after Start.
/// </summary>
public class SelfDestroy : MonoBehaviour {

	public float seconds = 1.5f;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, seconds);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
