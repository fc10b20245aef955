/*
 * Home screen buttons for the info and settings panels. Each plays a click, sets timeScale to 0,
 * shows the panel's canvas and disables both buttons; UI_Info.Back re-enables them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class UI_Home : MonoBehaviour
{
    public GameObject ui_Info;
    public GameObject ui_Setting;
    public GameObject btn_Info;
    public GameObject btnSetting;
    public AudioClip clip;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void showInfo()
    {
        SoundManager.instance.PlaySingle(clip);
        Time.timeScale = 0;
        ui_Info.GetComponentInChildren<Canvas>().enabled = true;
        // Disabling both buttons stops a second panel from opening over the first.
        btn_Info.GetComponent<Button>().enabled = false;
        btnSetting.GetComponent<Button>().enabled = false;
    }
    
    public void showConfig()
    {
        SoundManager.instance.PlaySingle(clip);
        Time.timeScale = 0;
        ui_Setting.GetComponentInChildren<Canvas>().enabled = true;
        btn_Info.GetComponent<Button>().enabled = false;
        btnSetting.GetComponent<Button>().enabled = false;
    }
}
