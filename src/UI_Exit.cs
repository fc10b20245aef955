/*
 * Opens the exit dialog and pauses the game when Escape is pressed; Back resumes play and ExitGame
 * quits, and both set timeScale back to 1 first.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class UI_Exit : MonoBehaviour {
    public GameObject ui_Prarent;
    public GameObject ui_Exit;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held, and repeating these two assignments has
        // no further effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 0;
            ui_Exit.GetComponentInChildren<Canvas>().enabled = true;
        }
	}
    public void Back()
    {
        Time.timeScale = 1;

        GetComponentInChildren<Canvas>().enabled = false;
    }

    public void ExitGame()
    {
        Time.timeScale = 1;

        Application.Quit();
    }
}
