/*
 * Moves the attached camera sideways along X in coroutines, keeping its Y and Z. When the shared
 * GameData.FirstTimeEnter flag is set, Start plays a sweep from minPosX to maxPosX and back, then
 * clears the flag so later loads skip it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour {

	Vector3 originalPos;
	public float minPosX = -14.3f;
	public float maxPosX = 14.3f;
	public	float speed = 0.5f;

	void Start () {
		originalPos = this.gameObject.transform.position;
		// The flag is cleared right after the sweep starts, so any later Start sees false and does
		// not play it again.
		if(GameData.FirstTimeEnter == true)
		{
			CameraShowUp();
			GameData.FirstTimeEnter = false;
		}

		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CameraShowUp()
	{
		StartCoroutine(showUp(minPosX, maxPosX, speed));
	}

	IEnumerator MoveObject_Time (Vector3 startPos, Vector3 endPos, float time) {
		var dur = 0f;     
		while (dur <= time) {         
			dur += Time.deltaTime;         
			transform.position =  Vector3.Lerp(startPos, endPos, dur / time);
			yield return null;     
			 
		} 
	}

	public IEnumerator goToPosition(float startX, float endX, float speed)
        {
            float t = 0;
            while(t < 1)
            {
                t += Time.deltaTime * speed;
                this.transform.position = new Vector3(Mathf.SmoothStep(startX,endX,t),this.transform.position.y,this.transform.position.z);
                yield return 0;
            }
        }

	public IEnumerator showUp(float startX, float endX, float speed)
        {
            float t = 0;
            while(t < 1)
            {
                // t grows by speed per second, so with the default 0.5 each leg takes about two
                // seconds; SmoothStep clamps t, so the last frame of a leg lands exactly on its
                // end value.
                t += Time.deltaTime * speed;
                this.transform.position = new Vector3(Mathf.SmoothStep(startX,endX,t),this.transform.position.y,this.transform.position.z);
                yield return 0;
            }
			 t = 0;
            while(t < 1)
            {
                t += Time.deltaTime * speed;
                this.transform.position = new Vector3(Mathf.SmoothStep(endX,startX,t),this.transform.position.y,this.transform.position.z);
                yield return 0;
            }
            
        }
}
