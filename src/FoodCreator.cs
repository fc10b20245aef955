/*
 * Spawns one pair of food prefabs at start, picked by GameData.RestaurantIndex. Index 0 gives the
 * spring roll pair, and 1 or any other value gives the bao zi pair. The spawned copies are renamed
 * without the "(Clone)" suffix Unity adds.
 */
using UnityEngine;

public class FoodCreator : MonoBehaviour {

	public GameObject SpringRoll1;
	public GameObject SpringRoll2;
    public GameObject BaoZi1;
    public GameObject BaoZi2;
    // Use this for initialization
    void Start () {

        GameObject one;
        GameObject two;
                
        if(GameData.RestaurantIndex == 0)
        {
            one = SpringRoll1;
            two = SpringRoll2;
        }else if(GameData.RestaurantIndex == 1)
        {
            one = BaoZi1;
            two = BaoZi2;
        }else
        {
            one = BaoZi1;
            two = BaoZi2;
        }
        one = Instantiate(one);
        two = Instantiate(two);
        one.name = one.name.Replace("(Clone)", string.Empty);
        two.name = two.name.Replace("(Clone)", string.Empty);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
