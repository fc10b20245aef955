/*
 * Animates a level bar whose fill steps through five fixed levels indexed by
 * GameData.CurrentProgressIndex. Each UI_GameProgress_UpdateLevel notification advances the index
 * and glides the fill to the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UI_GameProgress : MonoBehaviour {
    public GameObject progressBarTop;

    private float originalLevel;
    private float targetLevel;

    private float[] fillAmount = { 0, 0.32f, 0.5f, 0.7f, 1.0f };

    // Use this for initialization
    void Start () {
        progressBarTop.GetComponent<Image>().fillAmount = fillAmount[GameData.CurrentProgressIndex];
    }

    private void Awake()
    {
        // Registering in Awake means the observer exists before any other object's Start posts.
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_GameProgress_UpdateLevel");
    }

    // Update is called once per frame
    void Update () {
    }

    public void UI_GameProgress_UpdateLevel()
    {
        // Pre-increments the shared index: an index of 1 becomes 2, so the target is 0.5. The
        // index must be at most 3 before this call.
        targetLevel = fillAmount[++GameData.CurrentProgressIndex];

        originalLevel = progressBarTop.GetComponent<Image>().fillAmount;

        StartCoroutine(goToLevel());
   
    }

    public IEnumerator goToLevel() 
    {
        float t = originalLevel;
        while (t < targetLevel) 
        {
            // The fill rises 0.3 per scaled second, so going from 0.32 to 0.5 takes about 0.6 s;
            // the last step can overshoot slightly.
            t += Time.deltaTime * 0.3f;
            progressBarTop.GetComponent<Image>().fillAmount = t;

            yield return 0;
        }
    }
}
