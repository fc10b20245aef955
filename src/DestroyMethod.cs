/*
 * Exposes a public call that destroys the game object it is on.
 */
using UnityEngine;

public class DestroyMethod : MonoBehaviour 
{
	void Start () 
	{

	}

	public void DestroyMe()
	{
		Destroy (gameObject);
	}


	void Update () {
	
	}
}
