/*
 * Posts FruitDropping_Enter or FruitDropping_Exit when an object tagged Ingrediant enters or
 * leaves this trigger. The data is the object's name, an underscore, then BasketType.
 */
using UnityEngine;

public class BasketCategory : MonoBehaviour
{
	public string BasketType;

	private void Start()
	{
	}

	private void Awake()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Ingrediant")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "FruitDropping_Enter", other.gameObject.name + "_" + BasketType);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Ingrediant")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "FruitDropping_Exit", other.gameObject.name + "_" + BasketType);
		}
	}
}
