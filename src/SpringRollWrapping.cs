/*
 * At start, places the two wrapper ingredients at the local positions GameData.Piece1Pos1 and
 * GameData.Piece1Pos2.
 */
using UnityEngine;

public class SpringRollWrapping : MonoBehaviour
{
	public GameObject Ingrediant1OnWrapper;
	public GameObject Ingrediant2OnWrapper;

	private void Start()
	{
		InitIngrediantPos();
	}

	private void InitIngrediantPos()
	{
		Ingrediant1OnWrapper.transform.localPosition = GameData.Piece1Pos1;
		Ingrediant2OnWrapper.transform.localPosition = GameData.Piece1Pos2;
	}
}
