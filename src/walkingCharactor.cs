/*
 * Moves the character horizontally to a shop's x position with eased motion, turning it first if
 * needed. On arrival it stores charactorIndex in GameData and loads the shop's scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class walkingCharactor : MonoBehaviour {

    public int charactorIndex;

    public bool facingLeft;
    private bool isPass;
	// Use this for initialization
	void Start () {
	
	}
	
	public void WalkIntoShop(float posShopX, string shopName){
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        if (facingLeft) {
            // Flips when the shop lies behind the facing direction. For example, at x 5 with the
            // shop at 2, facing left gives isPass false (no flip), while facing right gives true.
            isPass = (transform.position.x - posShopX) > 0? false : true;
        }
        else {
            isPass = (transform.position.x - posShopX) > 0? true : false;
        }
        if (isPass) {
            Flip();
        }
        StartCoroutine(Walk(gameObject.transform.position.x, posShopX, 1.0f, shopName));
	}

    IEnumerator Walk(float startX, float endX, float speed, string shopName)
    {
        float t = 0f;

        while (t < 1.0f)
        {
            // At speed 1 the walk takes about one second. SmoothStep eases in and out and clamps
            // t, so the last step lands exactly on endX and the distance test passes.
            t += Time.deltaTime*speed;

            transform.position = new Vector3(Mathf.SmoothStep(startX, endX, t), transform.position.y, transform.position.z); // Moves the towards the target location
            if (Vector3.Distance(transform.position, new Vector3(endX, transform.position.y, transform.position.z)) < 0.1f) {
                GameData.CurrentCharactorIndex = charactorIndex;
                SceneManager.LoadScene(shopName);
            }
            yield return 0;
        }
    }

    public void Flip()
    {
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
