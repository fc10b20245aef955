/*
 * Pause and menu buttons for the in-game HUD. Both hide the listed canvases and this object's own
 * canvas, then set Time.timeScale to 0, which freezes time-scaled gameplay.
 */
using UnityEngine;

public class UI_Common : MonoBehaviour
{
    public GameObject ui_Pause;
    public GameObject ui_Menu;
    public GameObject[] canvasToHide;
    public AudioClip clip;

    void Start()
    {
    }

    void Update()
    {
    }

    public void showPause()
    {
        SoundManager.instance.PlaySingle(clip);
        // Entries without a Canvas component are skipped.
        if (canvasToHide.Length > 0)
        {
            foreach (GameObject go in canvasToHide)
            {
                Canvas canvas = go.GetComponent<Canvas>();
                if (canvas != null)
                {
                    canvas.enabled = false;
                }
            }
        }
        Time.timeScale = 0f;
        ui_Pause.GetComponentInChildren<Canvas>().enabled = true;
        GetComponentInChildren<Canvas>().enabled = false;
    }

    public void showMenu()
    {
        SoundManager.instance.PlaySingle(clip);
        if (canvasToHide.Length > 0)
        {
            foreach (GameObject go in canvasToHide)
            {
                Canvas canvas = go.GetComponent<Canvas>();
                if (canvas != null)
                {
                    canvas.enabled = false;
                }
            }
        }
        // The pause canvas is shown directly, but the menu is requested through a UI_Menu_Init
        // notification.
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Menu_Init");
        GetComponentInChildren<Canvas>().enabled = false;
        Time.timeScale = 0f;
    }
}
