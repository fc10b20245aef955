/*
 * Lifts the object to a height of 8 above its start x, jumps it across to the same height above
 * the end x, then lowers it onto the end position. On arrival it plays a sound and, when a
 * notification name is set, spawns particles there and posts that name. The movement runs in a
 * coroutine started from Start, after a 0.8 second delay, at 20 units per second toward each
 * target.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;



public class MoveToPos : MonoBehaviour {
    public Vector3 startPos;
    public Vector3 endPos;
    public string methodName;
    public GameObject goParticles;
    public AudioClip clipEffect;

    private Vector3 aboveStartPos;
    private Vector3 aboveEndPos;

	// Use this for initialization
	void Start () {
        // Both waypoints keep the start or end x and sit at y 8, z -1; e.g. startPos (2,0,0) gives
        // (2,8,-1).
        aboveStartPos = new Vector3(startPos.x, 8f, -1f);
        aboveEndPos = new Vector3(endPos.x, 8, -1);

        StartCoroutine(MoveToPosition());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private IEnumerator MoveToPosition() {
        yield return new WaitForSeconds(0.8f);

        // MoveTowards never overshoots, so the position lands exactly on the target and the !=
        // test ends the loop.
        while (gameObject.transform.localPosition != aboveStartPos) {
            gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, aboveStartPos, 20f * Time.deltaTime);

            yield return 0;
        }

        // Snaps straight across at the raised height instead of moving sideways.
        gameObject.transform.localPosition = aboveEndPos;

        while (gameObject.transform.localPosition != endPos) {
            gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, endPos, 20f * Time.deltaTime);

            yield return 0;
        }
        SoundManager.instance.PlaySingle(clipEffect);
        if (!string.IsNullOrEmpty(methodName)) {
            GameObject particle = Instantiate(goParticles);
            particle.transform.position = gameObject.transform.position;
            NotificationCenter.DefaultCenter().PostNotification(this, methodName);
        }
    }
}
