/*
 * Runs a scoop-and-fill sequence for two sushi pieces with its own fillIndex counter instead of
 * GameData. Bowl touches (PutTogetherScoop_Enter) load the scoop, and container touches
 * (EnterContainers) unload it into the next ingredient slot. Steps 1 to 4 fill ingrediantInSuShi1a
 * and 1b. CreateSecondSushi then spawns the second piece and advances the counter, and steps 5 to
 * 8 fill 2a and 2b. Dragging works as in Scoop, keyed by the clicked collider's name.
 */
using UnityEngine;

public class Scoop1 : MonoBehaviour
{
    public string MethodName;
    public string sushiPreName;
    private string whoDidITouch;
    private bool isMouseDown;
    private bool isCollided;
    private string whowasclicked;
    /// <summary>
    /// Current step. Odd values wait for a bowl touch and even values for a container touch; 9
    /// means both pieces are filled.
    /// </summary>
    public int fillIndex = 1;
    private Vector3 lastMousePosition = Vector3.zero;
    private Vector3 originalPosition = Vector3.zero;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PutTogetherScoop_Enter");
        NotificationCenter.DefaultCenter().AddObserver(this, "EnterContainers");
        NotificationCenter.DefaultCenter().AddObserver(this, "FinishThisStage");
        NotificationCenter.DefaultCenter().AddObserver(this, "CreateSecondSushi");
    }

    void PutTogetherScoop_Enter()
    {
        isCollided = true;
        whoDidITouch = "bowl";
        Fill();
    }

    void EnterContainers()
    {
        isCollided = true;
        whoDidITouch = "container";
        Fill();
    }

    void Fill()
    {
        // The checks sit in separate if chains, but because the expected source alternates, one
        // call advances at most one step. For example, a bowl touch moves 1 to 2, and the next
        // chain then needs a container touch.
        if (fillIndex == 1 && whoDidITouch == "bowl")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }
        else if (fillIndex == 2 && whoDidITouch == "container")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("ingrediantInSuShi1a").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }

        if (fillIndex == 3 && whoDidITouch == "bowl")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }
        else if (fillIndex == 4 && whoDidITouch == "container")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("ingrediantInSuShi1b").GetComponent<SpriteRenderer>().enabled = true;
            // Step 4 does not advance the counter. It sends the first sushi off and waits for
            // CreateSecondSushi to move the counter to 5, so another container touch here repeats
            // these actions.
            GameObject.Find(sushiPreName + "1").GetComponent<MoveToPos>().enabled = true;
        }
        else if (fillIndex == 5 && whoDidITouch == "bowl")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }
        else if (fillIndex == 6 && whoDidITouch == "container")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("ingrediantInSuShi2a").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }

        if (fillIndex == 7 && whoDidITouch == "bowl")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
        }
        else if (fillIndex == 8 && whoDidITouch == "container")
        {
            GameObject.Find("ingrediantOnScoop").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("ingrediantInSuShi2b").GetComponent<SpriteRenderer>().enabled = true;
            fillIndex++;
            // After the last slot the counter becomes 9, which no branch matches, and the second
            // sushi is sent off.
            GameObject.Find(sushiPreName + "2").GetComponent<MoveToPos>().enabled = true;
        }
    }

    void FinishThisStage()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "SM_LoadNextStage");
    }

    void CreateSecondSushi()
    {
        GameObject.Find(sushiPreName + "1").GetComponent<MoveToPos>().enabled = false;
        // Unlike Scoop, this disables a Container component on the first sushi. It also advances
        // fillIndex, from 4 to 5 in the normal sequence, so the next bowl touch starts the second
        // piece.
        GameObject.Find(sushiPreName + "1").GetComponent<Container>().enabled = false;
        GameObject goSushi = Instantiate(Resources.Load(sushiPreName + "2")) as GameObject;
        goSushi.name = goSushi.name.Replace("(Clone)", string.Empty);
        fillIndex++;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2D.collider != null && hit2D.collider.name.Contains("scoop"))
            {
                isMouseDown = true;
                whowasclicked = hit2D.collider.name;
            }
        }

        // Only the instance whose object name matches the clicked scoop keeps going. The others
        // return before touching their drag state.
        if (whowasclicked != this.gameObject.name)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        if (isMouseDown)
        {
            // Releasing the button resets the sample to zero, so the next drag starts without a
            // jump.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                GameObject.Find(whowasclicked).transform.position += offset;
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
