using UnityEngine;


public class Blink : MonoBehaviour {
    public float speed = 5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Alpha goes from 0 to 1 twice per sine period; the tint is always reset to white.
        float currentOpacity = Mathf.Abs(Mathf.Sin(Time.time * speed));
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, currentOpacity);
	}
}
