/*
 * Covers home-screen scripts: shop taps that walk a character in and load a menu, and the
 * fruit-game buttons. It also covers coin-based unlocking of the bun shop, the camera sweep with
 * paging buttons, and the pause and exit panels. Scene changes show up in the base scene's loaded
 * field, which stays null until a load is requested. Each test sets the GameData and PlayerPrefs
 * values it depends on before the scripts start.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HomeTests : Scene
{
    private static welcomToOurShop Shop(string name, float x, int restaurant, GameObject ui)
    {
        // The shop's next scene is its name plus "Menu", so the spring-roll shop leads to
        // "SpringRollMenu". The shared ui root is handed to each shop.
        return Script<welcomToOurShop>(name, s => { s.nextSceneName = name + "Menu"; s.ui = ui; s.RestaurantIndex = restaurant; }, x);
    }

    [Fact]
    public void ATappedShopWalksTheNearestCharacterInUnlessItIsLockedOrUnderUi()
    {
        GameObject ui = Obj("UI");
        ui.AddComponent<UI_Avoider>();
        Obj("EventSystem", 0, 0, 0, "Untagged", ui).AddComponent<EventSystem>();
        GameObject canvas = Obj("Canvas", 0, 0, 0, "Untagged", ui);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        Obj("Button", 5, 0.4f, 0, "Untagged", canvas).AddComponent<Image>().size = new Vector2(0.4f, 0.4f);
        // Both shops need colliders for clicks to reach them.
        foreach (welcomToOurShop shop in new[] { Shop("SpringRoll", 5, 0, ui), Shop("BaoZi", -5, 1, ui) }) shop.gameObject.AddComponent<BoxCollider2D>();
        GameObject frog = Obj("Frog", 2, 0, 0, "Player"), bee = Obj("Bee", 7, 0, 0, "Player");
        foreach (GameObject walker in new[] { frog, bee }) walker.AddComponent<Rigidbody2D>();
        Add<walkingCharactor>(frog, w => w.charactorIndex = 0);
        Add<walkingCharactor>(bee, w => w.charactorIndex = 3);
        Frames();

        // Tapping the bun shop at x -5 loads nothing within two seconds.
        Click(-5, 0);
        Seconds(2);
        Assert.Null(loaded);
        // The click lands on the UI button placed over the spring-roll shop at (5, 0.4). The tap
        // is swallowed, so nothing loads and the frog stays at (2, 0, 0).
        Click(5, 0.4f);
        Seconds(2);
        Assert.Null(loaded);
        Assert.Equal(new Vector3(2, 0, 0), frog.transform.position);

        // Below the button the tap reaches the shop. The bee at x 7 is nearer than the frog at x 2
        // (2 units against 3), so the bee walks in. Its index 3 becomes current, and
        // "SpringRollMenu" loads.
        Click(5, -0.4f);
        Seconds(0.6f);
        Assert.InRange(bee.transform.position.x, 5.1f, 6.9f);
        Seconds(1);
        Assert.Equal(3, GameData.CurrentCharactorIndex);
        Assert.Equal("SpringRollMenu", loaded);
    }

    [Fact]
    public void FruitButtonsOpenTheFruitGames()
    {
        UI_ToFruitName buttons = Script<UI_ToFruitName>("UI_ToFruitName");
        buttons.GoToFruitMatch();
        Frames();
        Assert.Equal("FruitMatch", loaded);
        buttons.GoToFruitCategory();
        Frames();
        Assert.Equal("FruitCategory", loaded);
    }

    /// <summary>
    /// The coin total goes into PlayerPrefs before the scripts are created. The single frame lets
    /// the shop and coin label apply their start-up state.
    /// </summary>
    private (UnlockShop, Text) UnlockScene(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
        Text label = Obj("CoinsText").AddComponent<Text>();
        GameObject price = Sprite("Price");
        UnlockShop shop = Add<UnlockShop>(Sprite("BaoZiShop"), s => { s.LockColor = Color.red; s.CoinsLabel = price; });
        Script<UI_Coins>("UI_Coins", c => c.UI_Text = label.gameObject);
        Frames();
        return (shop, label);
    }

    [Fact]
    public void EnoughCoinsUnlockTheBunShop()
    {
        (UnlockShop shop, Text label) = UnlockScene(12);
        Assert.Equal("n", GameData.GetBaoZiIsLock());
        Assert.Equal(2, GameData.GetCoins());
        Assert.Equal("2", label.text);
        Assert.Equal(Color.white, shop.GetComponent<SpriteRenderer>().color);
        Assert.False(shop.CoinsLabel.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void TooFewCoinsKeepTheShopLocked()
    {
        (UnlockShop shop, Text label) = UnlockScene(9);
        Assert.Equal("y", GameData.GetBaoZiIsLock());
        Assert.Equal("9", label.text);
        Assert.Equal(Color.red, shop.GetComponent<SpriteRenderer>().color);
        Assert.True(shop.CoinsLabel.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void CameraSweepsOnceThenPagesBetweenItsPositions()
    {
        // The first-entry flag starts the sweep: the camera reaches maxPosX 10 after 2 s and
        // returns to minPosX -10 about 2 s later. The flag is then cleared, so the sweep runs
        // once.
        GameData.FirstTimeEnter = true;
        CameraController sweep = Add<CameraController>(Camera.main.gameObject, c => { c.minPosX = -10; c.maxPosX = 10; });
        Frames();
        Seconds(2);
        Assert.Equal(10, Camera.main.transform.position.x, 3);
        Seconds(2.1f);
        Assert.Equal(-10, Camera.main.transform.position.x, 3);
        Assert.False(GameData.FirstTimeEnter);

        GameObject forward = Obj("Forward"), back = Obj("Back");
        foreach (GameObject button in new[] { forward, back }) { button.AddComponent<Button>(); button.AddComponent<Image>(); }
        Script<UI_Controller>("UI_Controller", c => { c.cameraPosX = new[] { -10f, 20f }; c.btnForword = forward; c.btnBack = back; });
        Frames();
        // Forward pages to the last position, 20. It hides the forward image there and enables
        // back, and back returns to -10 and shows forward again.
        forward.GetComponent<Button>().onClick.Invoke();
        Seconds(2.1f);
        Assert.Equal(20, Camera.main.transform.position.x, 3);
        Assert.False(forward.GetComponent<Image>().enabled);
        Assert.True(back.GetComponent<Button>().enabled);
        back.GetComponent<Button>().onClick.Invoke();
        Seconds(2.1f);
        Assert.Equal(-10, Camera.main.transform.position.x, 3);
        Assert.True(forward.GetComponent<Image>().enabled);
    }

    [Fact]
    public void HomePanelsFreezeTimeAndTheExitPromptQuits()
    {
        GameObject btnInfo = Obj("BtnInfo"), btnSetting = Obj("BtnSetting");
        btnInfo.AddComponent<Button>();
        btnSetting.AddComponent<Button>();
        UI_Info info = Script<UI_Info>("UI_Info", i => { i.btnInfo = btnInfo; i.btnSetting = btnSetting; });
        GameObject setting = Obj("UI_Setting");
        CanvasOn(info.gameObject);
        CanvasOn(setting);
        UI_Home home = Script<UI_Home>("UI_Home", h => { h.ui_Info = info.gameObject; h.ui_Setting = setting; h.btn_Info = btnInfo; h.btnSetting = btnSetting; });
        Frames();

        // Opening info pauses time and disables both home buttons. Back restores time scale 1 and
        // both buttons.
        home.showInfo();
        Assert.Equal((0f, true, false, false), (Time.timeScale, Shown(info), btnInfo.GetComponent<Button>().enabled, btnSetting.GetComponent<Button>().enabled));
        info.Back();
        Assert.Equal((1f, false, true, true), (Time.timeScale, Shown(info), btnInfo.GetComponent<Button>().enabled, btnSetting.GetComponent<Button>().enabled));
        home.showConfig();
        Assert.True(setting.GetComponentInChildren<Canvas>().enabled);

        // Console output is redirected to capture what the mail and rating actions write, then
        // restored before asserting.
        StringWriter log = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        info.SendEmail();
        info.RateUs();
        System.Console.SetOut(console);
        Assert.Contains("SendEmail(support@mail.example)", log.ToString());
        Assert.Contains("RateUs(, com.example.sushirestaurant1)", log.ToString());

        UI_Exit exit = Script<UI_Exit>("UI_Exit");
        exit.ui_Exit = exit.gameObject;
        CanvasOn(exit.gameObject);
        // Time is set running again so the Escape press is seen pausing from a running state.
        Time.timeScale = 1;
        // Holding Escape for one frame opens the exit prompt and pauses. Back resumes, and
        // ExitGame requests a quit.
        Input.SetKey(KeyCode.Escape, true);
        Frames();
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal((0f, true), (Time.timeScale, Shown(exit)));
        exit.Back();
        Assert.Equal((1f, false), (Time.timeScale, Shown(exit)));
        exit.ExitGame();
        Assert.True(Application.quitRequested);
    }
}
