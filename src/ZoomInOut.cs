using UnityEngine;


public class ZoomInOut : MonoBehaviour {
    private float originalSize;
    public float floatStrength = 0.5f;
    public float speed = 5f;

	// Use this for initialization
	void Start () {
        originalSize = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
        // Adds 0 to 0.2 times floatStrength; the default 0.5 gives scale from original to original
        // + 0.1.
        float currentSize = originalSize + ((Mathf.Sin(Time.time * speed) + 1) / 10f * floatStrength);
        transform.localScale = new Vector3(currentSize, currentSize, transform.localScale.z);
	}
}
