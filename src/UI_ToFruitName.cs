/*
 * Two buttons, each loading a fixed scene (FruitMatch or FruitCategory), with no state kept.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_ToFruitName : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
         
    }

    public void GoToFruitMatch()
    {
        SceneManager.LoadScene("FruitMatch");
    }

    public void GoToFruitCategory()
    {
        SceneManager.LoadScene("FruitCategory");
    }
}
