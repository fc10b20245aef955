/*
 * Order-selection menu for the bao zi restaurant. It shows the coin count, tints locked orders
 * with ColorLock and, on a click, starts the chosen order in the BaoZiKitchen scene. The cooking
 * info list is built in Awake so that InitBaoZiMenu in Start and CheckLock in OnClick can read it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_BaoZiMenu : MonoBehaviour
{
    public GameObject GoOrder1;
    public GameObject GoOrder2;
    public GameObject GoOrder3;
    public GameObject GoLabel;
    public AudioClip ClipEffect1;
    public AudioClip ClipEffect3;
    public Color ColorLock;
    public Color ColorNormal;

    void Awake()
    {
        GameData.InitBaoZiCookingInfoList();
    }

    void Start()
    {
        InitBaoZiMenu();
    }

    public void OnClick(GameObject go)
    {
        // The order ID is the text after the first underscore in the button name; for example,
        // "Order_2" gives 2. A name with no underscore, or no number after it, throws.
        int orderId = int.Parse(go.name.Split('_')[1]);
        bool isLocked = GameData.CheckLock(orderId);
        if (!isLocked)
        {
            // Progress counters are reset, including FillIndex back to 1, so the kitchen starts
            // fresh for this order.
            GameData.CurrentOrderID = orderId;
            GameData.RestaurantIndex = 1;
            GameData.CurrentStageIndex = 1;
            GameData.CurrentProgressIndex = 0;
            GameData.FillIndex = 1;
            // LoadScene completes on the next frame, so the sound call below still runs before the
            // switch.
            SceneManager.LoadScene("BaoZiKitchen");
            if (ClipEffect3 != null)
            {
                SoundManager.instance.PlaySingle(ClipEffect3);
            }
        }
        else if (ClipEffect1 != null)
        {
            SoundManager.instance.PlaySingle(ClipEffect1);
        }
    }

    public void InitBaoZiMenu()
    {
        GoLabel.GetComponent<Text>().text = GameData.GetCoins().ToString();
        // Only order IDs 1 to 3 have buttons; other entries in the list are ignored.
        foreach (BaseData.CookingInfo info in GameData.CookingInfoList)
        {
            switch (info.OrderID)
            {
                case 1:
                    if (info.IsLock)
                    {
                        GoOrder1.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder1.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 2:
                    if (info.IsLock)
                    {
                        GoOrder2.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder2.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
                case 3:
                    if (info.IsLock)
                    {
                        GoOrder3.GetComponent<Image>().color = ColorLock;
                    }
                    else
                    {
                        GoOrder3.GetComponent<Image>().color = ColorNormal;
                    }
                    break;
            }
        }
    }

    void Update()
    {
    }
}
