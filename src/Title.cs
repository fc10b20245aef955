/*
 * Reveals the title screen's play button and two learn buttons one after another once
 * ShowOtherStuff is called. Each canvas is enabled 0.3 seconds after the previous one.
 */
using UnityEngine;
using System.Collections;

public class Title : MonoBehaviour
{
    public GameObject UI_Play;
    public GameObject UI_Learn1;
    public GameObject UI_Learn2;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ShowOtherStuff()
    {
        StartCoroutine(Start_ShowOtherStuff());
    }

    private IEnumerator Start_ShowOtherStuff()
    {
        UI_Play.GetComponentInChildren<Canvas>().enabled = true;
        // WaitForSeconds uses scaled time, so this pause stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(0.3f);
        UI_Learn1.GetComponentInChildren<Canvas>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        UI_Learn2.GetComponentInChildren<Canvas>().enabled = true;
    }
}
