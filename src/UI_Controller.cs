/*
 * Slides the camera sideways between two preset x positions with forward and back buttons, showing
 * only the button that leads to the other position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UI_Controller : MonoBehaviour
{
    public float[] cameraPosX;
    public GameObject btnForword;
    public GameObject btnBack;
    private int currentIndex;

    void Start()
    {
        btnForword.GetComponent<Button>().onClick.AddListener(() => Forward());
        btnBack.GetComponent<Button>().onClick.AddListener(() => Back());
    }

    void Update()
    {
    }

    void Forward()
    {
        // currentIndex stays at 0 or 1, so cameraPosX needs at least two entries. Forward only
        // works from 0 and back only from 1.
        if (currentIndex < 1)
        {
            currentIndex++;
            btnForword.GetComponent<Button>().enabled = false;
            btnForword.GetComponent<Image>().enabled = false;
            btnBack.GetComponent<Button>().enabled = true;
            btnBack.GetComponent<Image>().enabled = true;
            StartCoroutine(goToPosition(Camera.main.transform.position.x, cameraPosX[currentIndex], 0.5f));
        }
    }

    void Back()
    {
        if (currentIndex > 0)
        {
            currentIndex--;
            btnBack.GetComponent<Button>().enabled = false;
            btnBack.GetComponent<Image>().enabled = false;
            btnForword.GetComponent<Button>().enabled = true;
            btnForword.GetComponent<Image>().enabled = true;
            StartCoroutine(goToPosition(Camera.main.transform.position.x, cameraPosX[currentIndex], 0.5f));
        }
    }

    /// <summary>
    /// speed is the share of the move covered per second, so 0.5 takes about two seconds.
    /// Mathf.SmoothStep clamps t, so the last frame lands exactly on endX, and y and z are kept.
    /// </summary>
    public IEnumerator goToPosition(float startX, float endX, float speed)
    {
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime * speed;
            Camera.main.transform.position = new Vector3(Mathf.SmoothStep(startX, endX, t), Camera.main.transform.position.y, Camera.main.transform.position.z);
            yield return 0;
        }
    }
}
