/*
 * Destroys any object whose collider enters this object's 2D trigger.
 */
using UnityEngine;


public class Remover : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D col) {
        Destroy(col.gameObject);
    }
}
