using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In-game menu: UI_Common.showMenu opens it, and OnClick closes it and resumes play.
/// </summary>
public class UI_Menu : MonoBehaviour 
{
    private UI_Common common;

    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Menu_Init");
    }

    void UI_Menu_Init(Notification noti)
    {
        common = (UI_Common)noti.sender;
        InitMenu();
    }

    private void InitMenu()
    {
        GetComponentInChildren<Canvas>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Resumes as UI_Pause.Back does: the canvases showMenu hid and the common buttons come back.
    /// </summary>
    public void OnClick(Object go)
    {
        foreach (GameObject item in common.canvasToHide)
        {
            Canvas cns = item.GetComponent<Canvas>();
            if (cns != null)
            {
                cns.enabled = true;
            }
        }
        Time.timeScale = 1;
        common.GetComponentInChildren<Canvas>().enabled = true;
        GetComponentInChildren<Canvas>().enabled = false;
    }
}
