using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.SceneManagement;

public class UI_Play : MonoBehaviour
{

    public AudioClip clipClick;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Start button; plays the click sound and goes to Home.
    /// </summary>
    public void Play()
    {
        SoundManager.instance.PlaySingle(clipClick);

        SceneManager.LoadScene("Home");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
