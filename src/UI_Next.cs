/*
 * Next-step button: notifications show or hide its child canvas, and GoNext loads NextScene, which
 * defaults to SpringRollFried.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Mono.Data.Sqlite;

public class UI_Next : MonoBehaviour {
    public string NextScene = "SpringRollFried";
    // Use this for initialization
    void Start () {
        // UI_FriedPercentage posts UI_Next_Show when frying completes.
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Next_Show");
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Next_Hide");
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void UI_Next_Show()
    {
        this.gameObject.GetComponentInChildren<Canvas>().enabled = true;
    }
    public void UI_Next_Hide()
    {
        this.gameObject.GetComponentInChildren<Canvas>().enabled = false;
    }
    public void GoNext()
    {
        SceneManager.LoadScene(NextScene);
    }
}
