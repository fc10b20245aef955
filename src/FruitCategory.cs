/*
 * A component with empty Start and Update and no state.
 */
using UnityEngine;

public class FruitCategory : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
