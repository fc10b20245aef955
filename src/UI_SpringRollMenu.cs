/*
 * Spring roll order menu. Awake builds GameData's cooking info list, and Start shows the coin
 * count and tints the three order buttons by lock state. OnClick either starts the chosen order in
 * the kitchen scene or plays the locked sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_SpringRollMenu : MonoBehaviour
{
    public GameObject GoOrder1;
    public GameObject GoOrder2;
    public GameObject GoOrder3;
    public GameObject GoLabel;

    public AudioClip ClipEffect1;
    public AudioClip ClipEffect3;

    public Color ColorLock;
    public Color ColorNormal;

    // Use this for initialization
    void Awake()
    {
        // This runs in Awake so the list exists before InitSpringRollMenu reads it in Start.
        GameData.InitSpringRollCookingInfoList();
    }
    void Start()
    {
        InitSpringRollMenu();
    }

    public void OnClick(GameObject go)
    {
        // The order id is the text after the first underscore in the button's name, so a button
        // named Order_2 gives 2. The name must have that form with a numeric second part.
        int orderId = int.Parse(go.name.Split('_')[1]);
        bool locked = GameData.CheckLock(orderId);

        if (!locked)
        {
            GameData.CurrentOrderID = orderId;

            // Per-order progress state is reset before the kitchen scene loads.
            GameData.RestaurantIndex = 0;
            GameData.CurrentStageIndex = 1;
            GameData.CurrentProgressIndex = 0;
            GameData.FillIndex = 1;
            // LoadScene completes later in the frame, so the lines below still run.
            SceneManager.LoadScene("SpringRollKitchen");

            if (ClipEffect3 != null)
            {
                SoundManager.instance.PlaySingle(ClipEffect3);
            }
        }
        else
        {
            if (ClipEffect1 != null)
            {
                SoundManager.instance.PlaySingle(ClipEffect1);
            }
        }

    }

    public void InitSpringRollMenu()
    {
        GoLabel.GetComponent<Text>().text = GameData.GetCoins().ToString();
        foreach (BaseData.CookingInfo el in GameData.CookingInfoList)
        {
            // Only IDs 1 to 3 have buttons; other IDs are ignored.
            switch(el.OrderID)
            {
                case 1:
                    if (el.IsLock)
                    {
                        GoOrder1.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder1.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 2:
                    if (el.IsLock)
                    {
                        GoOrder2.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder2.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 3:
                    if (el.IsLock)
                    {
                        GoOrder3.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder3.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
         
    }
}
