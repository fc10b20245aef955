/*
 * Runs the same timed checkpoints with no visual change: after DelaySeconds and then each 0.7s
 * step, it checks the flag set by StopSteam. When the flag is set, it writes the step index to
 * GameData.SpringRollFriedLevel and stops.
 */
using UnityEngine;
using System.Collections;

public class Steam : MonoBehaviour {

    public float DelaySeconds = 2.0f;
	// Use this for initialization
    private bool stopSteam;
    
    
	void Start () {

        StartCoroutine(StartSteam());

	}
    

    public void StopSteam() {
        stopSteam = true;
    }

	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator StartSteam(){

        yield return new WaitForSeconds(DelaySeconds);

        yield return new WaitForSeconds(0.7f);

        // With the default 2s delay the checks fall at 2.7s, 3.4s and so on up to 7.6s, storing 0
        // to 7. For example, a stop at 3.0s is seen at 3.4s and stores 1.
        if (stopSteam) {
            GameData.SpringRollFriedLevel = 0;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam) {
            GameData.SpringRollFriedLevel = 1;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam) {
            GameData.SpringRollFriedLevel = 2;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam) {
            GameData.SpringRollFriedLevel = 3;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam) {
            GameData.SpringRollFriedLevel = 4;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam) {
            GameData.SpringRollFriedLevel = 5;
            yield break;
        }

        yield return new WaitForSeconds(0.7f);
        if (stopSteam) {
            GameData.SpringRollFriedLevel = 6;
            yield break;
        }
        yield return new WaitForSeconds(0.7f);
        if (stopSteam) {
            GameData.SpringRollFriedLevel = 7;
            yield break;
        }
        
        // Reached only when no stop was seen by the eighth check.
        GameData.SpringRollFriedLevel = 8;


        yield return null;


    }
}
