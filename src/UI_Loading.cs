/*
 * Loading screen. It posts a load request in Start, waits for UI_Loading_LoadFinish, then resets
 * round counters in GameData and loads nextScene 2.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mono.Data.Sqlite;

public class UI_Loading : MonoBehaviour {
    public string nextScene;
    public string SendLoadMethodName = "AdmobInterstitial_Load";
    // Use this for initialization
    void Start()
    {
        if(!string.IsNullOrEmpty(SendLoadMethodName))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, SendLoadMethodName);
        }
    }
    private void Awake()
    {
        // Registering in Awake means the observer exists before this or any other Start posts.
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Loading_LoadFinish");
    }
    // Update is called once per frame
    void Update() {
    }
    public void SushiGround()
    {
        
    }
    public void UI_Loading_LoadFinish()
    {
        GameData.SecondsPassed = 0;
        GameData.RestaurantIndex = 0;
        GameData.FriedTimePass = 0;

        StartCoroutine(Delay2Seconds());
    }
    public IEnumerator Delay2Seconds()
    {
        // This counts scaled time, so the wait does not end while timeScale is 0.
        yield return new WaitForSeconds(2.2f);
        SceneManager.LoadScene(nextScene);
    }
}
