/*
 * Pause panel. Back re-enables the listed canvases and the common UI, restores timeScale and hides
 * itself. Replay and ToMain restore timeScale and load the Entry scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Mono.Data.Sqlite;

public class UI_Pause : MonoBehaviour {
    public GameObject ui_common;
    public GameObject[] canvasToShow;
    public AudioClip clip;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Back()
    {
        SoundManager.instance.PlaySingle(clip);
        if (canvasToShow.Length > 0)
        {
            foreach (GameObject item in canvasToShow)
            {

                // Items without a Canvas component are skipped.
                Canvas cns = item.GetComponent<Canvas>();
                if (cns != null)
                {
                    cns.enabled = true;
                }
            }
        }

        Time.timeScale = 1;

        ui_common.GetComponentInChildren<Canvas>().enabled = true;
        GetComponentInChildren<Canvas>().enabled = false;
    }

    public void Replay()
    {
        SoundManager.instance.PlaySingle(clip);
        // timeScale is global and carries into the next scene, so it is reset before loading.
        Time.timeScale = 1;


        GetComponentInChildren<Canvas>().enabled = false;
        SceneManager.LoadScene("Entry");
    }

    public void ToMain()
    {
        SoundManager.instance.PlaySingle(clip);
        Time.timeScale = 1;

        SceneManager.LoadScene("Entry");
    }
}
