/*
 * Sends the object off to the right at 40 units per second as soon as it starts. It plays an
 * optional sound and, when a notification name is set, spawns optional particles at its position
 * and posts that name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class MoveToRight : MonoBehaviour {
    public string methodName;
    public GameObject goParticles;
    public AudioClip clipEffect;

	// Use this for initialization
	void Start () {
        StartCoroutine(MoveOutOfCamera());
	}
	
	// Update is called once per frame
	void Update () {
	}

    private IEnumerator MoveOutOfCamera() {
        // Velocity is set once and then left to the physics engine.
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.right * 40f;
        if (clipEffect != null) {
            SoundManager.instance.PlaySingle(clipEffect);
        }

        if (!string.IsNullOrEmpty(methodName)) {
            if (goParticles != null) {
                GameObject go = Instantiate(goParticles);
                go.transform.position = gameObject.transform.position;
            }
            NotificationCenter.DefaultCenter().PostNotification(this, methodName);
        }
        yield return null;
    }
}
