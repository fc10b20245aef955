/*
 * Shows a "+score" label that floats upward under a 2D force and removes itself after two seconds.
 */
using UnityEngine;

public class AddScore2 : MonoBehaviour {

	public TextMesh text1;

	// Use this for initialization
	void Start () {
		
	}
	
	public void SetScore (int score) {
		Destroy(gameObject, 2);
		gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 80);
		text1.text = "+" + score.ToString ();
	}
}
