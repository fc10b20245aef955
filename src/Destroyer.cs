/*
 * Destroys this object when a "Destroyer_Me" notification carries its exact name, first spawning
 * DestroyEffect at its position if set. Afterwards it posts the notification named by
 * AfterDestroyMethod.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    public GameObject DestroyEffect;
    public string AfterDestroyMethod;
	
    void Start ()
    {
	
    }

    void Awake()
    {
        // Awake subscribes before Start runs, so notifications posted early are still received.
        NotificationCenter.DefaultCenter().AddObserver(this, "Destroyer_Me");
    }

    public void Destroyer_Me(Notification noti)
    {
        string target = (string)noti.data;
		
        // Every Destroyer hears each broadcast; the exact name match picks the one target.
        if (target != this.gameObject.name)
        {
            return;
        }
		
        if (DestroyEffect != null)
        {

            Instantiate(DestroyEffect, this.gameObject.transform.position, Quaternion.identity);

        }
		
        Destroy(this.gameObject);
        if (!string.IsNullOrEmpty(AfterDestroyMethod))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, AfterDestroyMethod);
        }
    }

    void Update()
    {
	
    }
}
