/*
 * Covers the title screen, the loading screen and the two order menus. Title reveals its three
 * canvases in turn, and Play loads Home. Loading resets per-run GameData counters and waits about
 * 2.2 s of scaled time before loading its next scene. The menus color locked orders and open only
 * unlocked ones, setting the current order and indexes as they do.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : Scene
{
    [Fact]
    public void TitleShowsCanvasesInTurnAndPlayLoadsHome()
    {
        GameObject play = Obj("UI_Play"), learn1 = Obj("UI_Learn1"), learn2 = Obj("UI_Learn2");
        Canvas[] canvases = { CanvasOn(play), CanvasOn(learn1), CanvasOn(learn2) };
        Title title = Script<Title>("Title", t => { t.UI_Play = play; t.UI_Learn1 = learn1; t.UI_Learn2 = learn2; });
        Frames();

        // The play canvas shows at once, the first learn canvas by about 0.32 s, and the second by
        // about 0.3 s later.
        title.ShowOtherStuff();
        Assert.Equal(new[] { true, false, false }, canvases.Select(c => c.enabled));
        Seconds(0.32f);
        Assert.Equal(new[] { true, true, false }, canvases.Select(c => c.enabled));
        Seconds(0.3f);
        Assert.True(canvases[2].enabled);

        Add<UI_Play>(play, p => p.clipClick = new AudioClip("click")).Play();
        Frames();
        Assert.Equal("Home", loaded);
        Assert.True(sound.efxSource.isPlaying);
    }

    [Fact]
    public void LoadingSeedsTheBunTableAndLoadsTheNextScene()
    {
        GameData.SecondsPassed = 5;
        GameData.RestaurantIndex = 1;
        GameData.FriedTimePass = 3;
        Script<UI_Loading>("UI_Loading", l => l.nextScene = "BaoZiMenu");
        new GameObject("DataBase").AddComponent<DataBaseBaoZi>();
        Frames();

        // The counters are already zero after the first frame.
        Assert.Equal(0, GameData.SecondsPassed);
        Assert.Equal(0, GameData.RestaurantIndex);
        Assert.Equal(0, GameData.FriedTimePass);
        // Nothing has loaded at 2.1 s, and the scene has loaded by 2.3 s.
        Seconds(2.1f);
        Assert.Null(loaded);
        Seconds(0.2f);
        Assert.Equal("BaoZiMenu", loaded);
        GameData.InitBaoZiCookingInfoList();
        // The bun table holds three orders, and only the first is unlocked.
        Assert.Equal(new[] { false, true, true }, GameData.CookingInfoList.Select(c => c.IsLock));
    }

    [Fact]
    public void AFrozenTimeScaleHoldsTheSceneChange()
    {
        Script<UI_Loading>("UI_Loading", l => l.nextScene = "SpringRollMenu");
        SeedSpringRoll();
        // With time frozen, five seconds pass without a load, so the delay counts scaled time.
        Time.timeScale = 0;
        Seconds(5);
        Assert.Null(loaded);

        Time.timeScale = 1;
        Seconds(2.3f);
        Assert.Equal("SpringRollMenu", loaded);
    }

    private T Menu<T>(int coins) where T : Component
    {
        PlayerPrefs.SetInt("Coins", coins);
        T menu = Script<T>("Menu");
        // dynamic lets one setup assign the same field names on either menu type.
        dynamic m = menu;
        m.GoOrder1 = Obj("Order_1");
        m.GoOrder2 = Obj("Order_2");
        m.GoOrder3 = Obj("Order_3");
        m.GoLabel = Obj("Coins");
        foreach (GameObject order in new GameObject[] { m.GoOrder1, m.GoOrder2, m.GoOrder3 }) order.AddComponent<Image>();
        m.GoLabel.AddComponent<Text>();
        m.ColorLock = Color.red;
        m.ClipEffect1 = new AudioClip("refuse");
        m.ClipEffect3 = new AudioClip("open");
        Frames();
        return menu;
    }

    [Fact]
    public void SpringRollMenuShowsLocksAndOpensAnUnlockedOrder()
    {
        SeedSpringRoll();
        UI_SpringRollMenu menu = Menu<UI_SpringRollMenu>(7);
        Assert.Equal("7", menu.GoLabel.GetComponent<Text>().text);
        // Order 1 keeps its normal color, and orders 2 and 3 show the lock color.
        Assert.Equal(new[] { menu.ColorNormal, Color.red, Color.red }, new[] { menu.GoOrder1, menu.GoOrder2, menu.GoOrder3 }.Select(o => o.GetComponent<Image>().color));

        // A locked order plays the refuse clip and loads nothing.
        menu.OnClick(menu.GoOrder2);
        Frames();
        Assert.Null(loaded);
        Assert.Equal("refuse", sound.efxSource.clip.name);

        // FillIndex starts at 4 so the reset is visible. Opening order 1 sets the values to order
        // 1, restaurant 0, stage 1, progress 0 and fill 1.
        GameData.FillIndex = 4;
        menu.OnClick(menu.GoOrder1);
        Frames();
        Assert.Equal("SpringRollKitchen", loaded);
        Assert.Equal(new[] { 1, 0, 1, 0, 1 }, new[] { GameData.CurrentOrderID, GameData.RestaurantIndex, GameData.CurrentStageIndex, GameData.CurrentProgressIndex, GameData.FillIndex });
    }

    [Fact]
    public void BunMenuOpensAnOrderUnlockedInTheDatabase()
    {
        new GameObject("DataBase").AddComponent<DataBaseBaoZi>();
        Frames();
        // This unlock opens bun order 2, so it shows the normal color while order 3 stays red.
        // Opening it sets order 2 and restaurant 1.
        GameData.UnlockNextLevel(1, 1, 2);
        UI_BaoZiMenu menu = Menu<UI_BaoZiMenu>(0);
        Assert.Equal(menu.ColorNormal, menu.GoOrder2.GetComponent<Image>().color);
        Assert.Equal(Color.red, menu.GoOrder3.GetComponent<Image>().color);

        menu.OnClick(menu.GoOrder2);
        Frames();
        Assert.Equal("BaoZiKitchen", loaded);
        Assert.Equal(2, GameData.CurrentOrderID);
        Assert.Equal(1, GameData.RestaurantIndex);
    }
}
