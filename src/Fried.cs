/*
 * Darkens this object's sprite through a fixed series of colours on a timer and, once StopFried is
 * called, records how far it got in GameData.SpringRollFriedLevel. Start launches the StartFried
 * coroutine, while StopFried only sets a flag. The coroutine reads that flag after each colour
 * change, so the stored level is the index of the checkpoint at which the stop was first seen.
 */
using UnityEngine;
using System.Collections;

public class Fried : MonoBehaviour {

    public float DelaySeconds = 2.0f;
	// Use this for initialization
    private bool stopFried;
    
    
	void Start () {

        StartCoroutine(StartFried());

	}
    

    public void StopFried() {
        stopFried = true;
    }

	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator StartFried(){

        // With the default 2s delay the checks fall at 2.7s, 3.4s, 4.1s and so on up to 7.6s,
        // giving levels 0 to 7. For example, a stop at 4.0s is first seen at 4.1s and stores level
        // 2.
        yield return new WaitForSeconds(DelaySeconds);

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 0;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 0.94f, 0.75f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 1;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 0.91f, 0.63f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 2;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.97f, 0.84f, 0.42f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 3;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.97f, 0.8f, 0.21f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 4;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.89f, 0.69f, 0.21f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 5;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.83f, 0.61f, 0.03f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 6;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.36f, 0.26f, 0.02f, 1);

        if (stopFried) {
            GameData.SpringRollFriedLevel = 7;
            yield break;
        }
        // Reached only when no stop was seen at any of the eight checks; the sprite keeps the
        // darkest colour.
        GameData.SpringRollFriedLevel = 8;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.36f, 0.26f, 0.02f, 1);

        yield return null;


    }
}
