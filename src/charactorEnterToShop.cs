/*
 * Lets the player tap a customer to send it toward the shop's door curtain. On a left click it
 * raycasts at the pointer and ignores any hit whose name differs from this object. For a
 * Player-tagged hit it plays a sound, turns to face the curtain if needed, disables the customer
 * spawners and destroys every other Player-tagged object. It then moves toward the curtain.
 */
using UnityEngine;

public class charactorEnterToShop : MonoBehaviour {

	public AudioClip clickClip;
	public bool facingLeft;
	public int charactorIndex;
	public AudioClip clip;


	private Transform doorCurtain;
	private bool isPass;
	GameObject charactorCreator;
	bool canInteract = true;
	// Use this for initialization
	void Start () {
		charactorCreator = GameObject.Find ("charactorCreator");
		doorCurtain = GameObject.Find ("doorCurtain").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && canInteract) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider == null || hit.collider.name != gameObject.name)return;
			if (hit.collider != null && hit.collider.gameObject.tag == "Player") {
				SoundManager.instance.PlaySingle (clip);

				if(facingLeft == true){
					
					// A left-facing character to the right of the curtain already faces it, so
					// isPass stays false. Otherwise isPass becomes true and Flip mirrors the
					// sprite.
					isPass = (this.transform.position.x - doorCurtain.position.x) > 0? false: true;

				}else{
					
					isPass = (this.transform.position.x - doorCurtain.position.x) > 0? true : false;
				}
				Vector3 dir = doorCurtain.position - gameObject.transform.position;

				if (isPass) {
					Flip ();
				}
				dir = new Vector3 (dir.x, dir.y, 0);

				restaurantCharactorCreator[] animalCreator = this.charactorCreator.GetComponentsInChildren <restaurantCharactorCreator>();
				foreach (var item in animalCreator) {
					item.enabled = false;
				}

				GameObject[] animalsEntering = GameObject.FindGameObjectsWithTag ("Player");
				foreach (var item in animalsEntering) {
					if (item.name != gameObject.name) {
						Destroy(item);
					}
				}

				doorCurtain.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				// dir keeps its full length, so speed grows with distance: 5 units from the
				// curtain gives a speed of 3.
				gameObject.GetComponent<Rigidbody2D> ().velocity = dir * 0.6f;

			}
		}
			
	}

	public void Flip()
	{
		
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
