using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes a shop front clickable so that a walking character goes inside. A click that lands on UI
/// or misses this object's collider is ignored. Otherwise a coroutine plays the shop-name clip,
/// waits half a second, and sends the closest object tagged "Player" to walk to this shop's x
/// position and load the configured scene. For restaurant index 1, the walk only happens when the
/// lock check does not return "y".
/// </summary>
public class welcomToOurShop: MonoBehaviour
{
    public string nextSceneName;
    public GameObject ui;
    public int RestaurantIndex;
    public AudioClip ClipShopName;

	// Use this for initialization
	void Start () {
	
	}

    // Find Player closest to Shop
    GameObject GetClosestObject(GameObject[] players)
    {
        // An empty array leaves this null, and the caller checks for that.
        GameObject closest = null;
        float minDist = Mathf.Infinity;
        Vector3 pos = transform.position;
        foreach (GameObject obj in players)
        {
            float dist = Vector3.Distance(obj.transform.position, pos);
            // Because the comparison is strict, ties keep the earlier object. For example,
            // distances 3, 2, 2 select the second object.
            if (dist < minDist)
            {
                closest = obj;
                minDist = dist;
            }
        }
        return closest;
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            // This early return keeps a tap on an overlaying UI element from also entering the
            // shop.
            if (ui.GetComponent<UI_Avoider>().isTouchOnUI())
            {
                return;
            }
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider == null || hit.collider.name != gameObject.name)
            {
                return;
            }
            StartCoroutine(StartEnter());

            
        }
   

	}

    IEnumerator StartEnter()
    {
        SoundManager.instance.PlayLongEffect(ClipShopName);
        // The half-second delay lets the shop-name clip start before the character begins walking.
        yield return new WaitForSeconds(0.5f);
        if (RestaurantIndex == 1)
        {
            string baoziLock = GameData.GetBaoZiIsLock();
            if (baoziLock == "y")
            {
                // When locked, the coroutine waits one frame and then ends without moving anyone.
                yield return null;
            }
            else
            {
                GameObject closest = GetClosestObject(GameObject.FindGameObjectsWithTag("Player"));
                if (closest != null)
                {
                    closest.GetComponent<walkingCharactor>().WalkIntoShop(gameObject.transform.position.x, nextSceneName);
                }
            }
        }
        else
        {
            

            // Every restaurant index other than 1 enters with no lock check.
            GameObject closest = GetClosestObject(GameObject.FindGameObjectsWithTag("Player"));
            if (closest != null)
            {
                closest.GetComponent<walkingCharactor>().WalkIntoShop(gameObject.transform.position.x, nextSceneName);
            }
        }
    }
}
