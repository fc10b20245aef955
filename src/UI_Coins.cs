/*
 * Shows the player's coin total. It fills the text in Start and refreshes it whenever a
 * UI_Coins_Refresh notification arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Coins : MonoBehaviour
{
    public GameObject UI_Text;

    void Start()
    {
        UI_Text.GetComponent<Text>().text = GameData.GetCoins().ToString();
    }

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "UI_Coins_Refresh");
    }

    void UI_Coins_Refresh()
    {
        UI_Text.GetComponent<Text>().text = GameData.GetCoins().ToString();
    }

    void Update()
    {
    }
}
