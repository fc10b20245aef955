/*
 * Times-up panel that shows the current character's sprite, chosen by
 * GameData.CurrentCharactorIndex. Replay clears the pause that UI_CountDown.ShowTimesUp set and
 * loads ReplaySceneName.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_WinTimesUp : MonoBehaviour {
    public Sprite[] spr;
    public GameObject imgCharactor;
    public string ReplaySceneName;
    public AudioClip clipClick;

    // Use this for initialization
    void Start () {
        imgCharactor.GetComponent<Image>().sprite = spr[GameData.CurrentCharactorIndex];
    }
    // Update is called once per frame
    void Update () {
        
    }
    public void Replay()
    {
        // This must come before loading, since timeScale carries into the new scene.
        Time.timeScale = 1;
        SoundManager.instance.PlaySingle(clipClick);
        SceneManager.LoadScene(ReplaySceneName);
    }
}
