/*
 * Serves spring rolls to a seated animal and reads the results board. Board builds a UI_WinOrLose
 * with a hidden canvas and child text, star and button objects, and Piece makes draggable dishes.
 * The first test lets FoodCreator place dishes by RestaurantIndex, feeds the duck two pieces
 * through drags and sent messages, and expects the board after the last expression. The other
 * tests post "WinOrLose_Result" or "WinOrLose_Lose" to the NotificationCenter and check the title,
 * stars, coins, saved progress and scene loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServingTests : Scene
{
    private static UI_WinOrLose Board()
    {
        GameObject board = Obj("UI_WinOrLose");
        // The canvas sits on the board object itself and starts disabled, so a test can see it
        // appear.
        board.AddComponent<Canvas>().enabled = false;
        GameObject Ui<T>(string name) where T : Component
        {
            GameObject go = Obj(name, 0, 0, 0, "Untagged", board);
            go.AddComponent<T>();
            // Only objects whose names start with "btn" get ZoomInOut.
            if (name.StartsWith("btn")) go.AddComponent<ZoomInOut>();
            return go;
        }
        return Add<UI_WinOrLose>(board, w =>
        {
            (w.txt_Title, w.txt_CoinTotal, w.txt_TimeTotal) = (Ui<Text>("Title"), Ui<Text>("Coins"), Ui<Text>("Time"));
            (w.img_Star1, w.img_Star2, w.img_Star3) = (Ui<Image>("Star1"), Ui<Image>("Star2"), Ui<Image>("Star3"));
            (w.btn_Forward, w.btn_Replay, w.btn_Home) = (Ui<Image>("btnForward"), Ui<Image>("btnReplay"), Ui<Image>("btnHome"));
            // The results test expects lit stars to carry "StarOn" and an unlit star to have no
            // sprite at all.
            w.sprites = new[] { new Sprite("StarOff"), new Sprite("StarOn") };
        });
    }

    private static string Text(GameObject go) { return go.GetComponent<Text>().text; }

    private static GameObject Piece(string name, float x, bool enabled)
    {
        GameObject piece = Prefab(name, "Ingrediant");
        piece.transform.position = new Vector3(x, 0, 0);
        // originalPos is the start point. A drop that is not served is expected to put the roll
        // back there.
        Add<MovingObject3>(piece, m => m.originalPos = new Vector3(x, 0, 0)).enabled = enabled;
        return piece;
    }

    [Fact]
    public void TwoPiecesAreEatenAndTheResultIsPosted()
    {
        SeedSpringRoll();
        (GameData.Piece1Distance, GameData.Piece2Distance, GameData.SpringRollFriedLevel) = (0.5f, 2.5f, 4);
        (GameData.CurrentCharactorIndex, GameData.RestaurantIndex) = (1, 0);
        GameData.Piece1Pos1 = new Vector3(-0.3f, 0.1f, 0);
        GameData.Piece1Pos2 = new Vector3(0.3f, 0.1f, 0);
        UI_WinOrLose board = Board();
        // All four animals wait at (5, 0) with trigger colliders that react to "roll". Each has
        // recording Animator triggers and taste sounds.
        GameObject[] sitting = new[] { "Frog", "Duck", "Cat", "Bee" }.Select(name =>
        {
            GameObject animal = Prefab(name);
            animal.transform.position = new Vector3(5, 0, 0);
            animal.GetComponent<BoxCollider2D>().isTrigger = true;
            animal.AddComponent<Animator>();
            animal.AddComponent<StaticObject>().whoTouchMe = "roll";
            charactorEat eat = animal.AddComponent<charactorEat>();
            eat.clipTasteGood = new[] { new AudioClip("yum") };
            eat.clipTasteBad = new[] { new AudioClip("yuck") };
            eat.goGood = Prefab("Hearts");
            return animal;
        }).ToArray();
        // With CurrentCharactorIndex set to 1, the test later finds a clone of Duck, the second
        // entry.
        Script<restaurant1CharactorCreator>("CharactorCreator", c => c.charactorSit = sitting);
        // roll_1 can be dragged from the start, while roll_2 stays disabled until the first roll
        // is eaten. The BaoZi prefabs are expected only when RestaurantIndex is 1.
        GameObject[] dishes = { Piece("roll_1", -5, true), Piece("roll_2", -3, false), Prefab("BaoZi_1"), Prefab("BaoZi_2") };
        Add<SpringRollReadyToServe>(dishes[0]);
        GameObject[] fillings = { Prefab("Filling1"), Prefab("Filling2") };
        foreach (GameObject filling in fillings) filling.transform.parent = dishes[0].transform;
        Add<SpringRollWrapping>(dishes[0], w => (w.Ingrediant1OnWrapper, w.Ingrediant2OnWrapper) = (fillings[0], fillings[1]));
        // A local function, so the second FoodCreator at the end gets the same dish references.
        void Dishes(FoodCreator f) { (f.SpringRoll1, f.SpringRoll2, f.BaoZi1, f.BaoZi2) = (dishes[0], dishes[1], dishes[2], dishes[3]); }
        Script<FoodCreator>("FoodCreator", Dishes);
        Frames(2);
        GameObject duck = GameObject.Find("Duck(Clone)");
        Animator face = duck.GetComponent<Animator>();
        GameObject roll1 = GameObject.Find("roll_1"), roll2 = GameObject.Find("roll_2");
        GameObject filling2 = roll1.transform.Find("Filling2").gameObject;
        Assert.Null(GameObject.Find("BaoZi_1"));
        Assert.Equal(new Color(0.97f, 0.8f, 0.21f, 1f), roll1.GetComponent<SpriteRenderer>().color);
        Assert.Equal(GameData.Piece1Pos2, filling2.transform.localPosition);
        // The seeded distances 0.5 and 2.5 are expected to rate 3 stars and 1 star, with a
        // StarsTotal of 2.
        Assert.Equal((3, 1, 2), (GameData.Piece1Star, GameData.Piece2Star, GameData.StarsTotal));

        // Dropping at (0, 5), away from the duck, only opens and resets the face, and the roll
        // goes back to (-5, 0).
        Drag(-5, 0, 0, 5);
        Assert.Equal(new Vector3(-5, 0, 0), roll1.transform.position);
        Assert.Equal(new[] { "openMouth", "normalFace" }, face.triggers);

        Drag(-5, 0, 5, 0);
        Frames();
        Assert.True(roll1 == null);
        Assert.Equal("eat", face.triggers.Last());
        // The test sends afterEat itself. After 0.6 s the face shows tasteGood and a Hearts clone
        // exists.
        duck.SendMessage("afterEat");
        Seconds(0.6f);
        Assert.Equal("tasteGood", face.triggers.Last());
        Assert.NotNull(GameObject.Find("Hearts(Clone)"));
        duck.SendMessage("afterExpression");
        // Only after afterExpression may the second roll move.
        Assert.True(roll2.GetComponent<MovingObject3>().enabled);
        Frames();

        Drag(-3, 0, 5, 0);
        Frames();
        Assert.True(roll2 == null);
        duck.SendMessage("afterEat");
        // The badly rated second piece gives tasteBad, and the board stays hidden until
        // afterExpression arrives.
        Seconds(0.2f);
        Assert.Equal("tasteBad", face.triggers.Last());
        Assert.False(board.GetComponent<Canvas>().enabled);
        duck.SendMessage("afterExpression");
        Assert.True(board.GetComponent<Canvas>().enabled);

        // A second FoodCreator with RestaurantIndex 1 is expected to create both BaoZi dishes,
        // which restaurant 0 left out.
        GameData.RestaurantIndex = 1;
        Script<FoodCreator>("FoodCreator", Dishes);
        Frames();
        Assert.NotNull(GameObject.Find("BaoZi_1"));
        Assert.NotNull(GameObject.Find("BaoZi_2"));
    }

    [Fact]
    public void ResultsCountCoinsUnlockTheNextOrderAndSaveTheCoins()
    {
        SeedSpringRoll();
        (GameData.RestaurantIndex, GameData.CurrentOrderID, GameData.StarsTotal) = (0, 1, 2);
        (GameData.SecondsPassed, GameData.SecondsThisRound) = (20, 60);
        // These saved coins, added to the 8 the board shows, make the 11 expected later.
        PlayerPrefs.SetInt("Coins", 3);
        UI_WinOrLose board = Board();
        Frames();

        NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Result");
        // Five seconds give the board time to finish filling in before it is read.
        Seconds(5);
        Assert.Equal("Complete", Text(board.txt_Title));
        Assert.Equal(new[] { "StarOn", "StarOn", null }, new[] { board.img_Star1, board.img_Star2, board.img_Star3 }.Select(s => s.GetComponent<Image>().sprite?.name));
        Assert.Equal("8", Text(board.txt_CoinTotal));
        Assert.Equal("0", Text(board.txt_TimeTotal));
        Assert.Equal(11, GameData.GetCoins());
        Assert.True(board.btn_Forward.GetComponent<Image>().enabled);
        GameData.InitSpringRollCookingInfoList();
        // Completing order 1 with stars is expected to unlock order 2 and save 2 stars for it.
        Assert.False(GameData.CheckLock(2));
        Assert.Equal(2, GameData.CookingInfoList[0].Stars);

        // Replay is expected to load "WaterBasinAll" and Home to load "Home".
        board.Replay();
        Frames();
        Assert.Equal("WaterBasinAll", loaded);
        board.Home();
        Frames();
        Assert.Equal("Home", loaded);
    }

    [Fact]
    public void CoinsByTimeAndStarsDecideCompleteOrLose()
    {
        SeedSpringRoll();
        GameData.SecondsThisRound = 10;
        UI_WinOrLose board = Board();
        Frames();
        // In a 10-second round, passing 4.9, 5.5, 7, 9 and 10 seconds is expected to give 4, 3, 2,
        // 1 and 0 coins.
        int[] coins = new[] { 4.9f, 5.5f, 7f, 9f, 10f }.Select(passed => { GameData.SecondsPassed = passed; return board.CalculateCoinsByTime(); }).ToArray();
        Assert.Equal(new[] { 4, 3, 2, 1, 0 }, coins);

        (GameData.CurrentOrderID, GameData.StarsTotal, GameData.SecondsPassed) = (1, 0, 4);
        // With no stars the title is "Lose", the 4 seconds passed still show 4 coins, and order 2
        // stays locked.
        NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Result");
        Seconds(3);
        Assert.Equal("Lose", Text(board.txt_Title));
        Assert.Equal("4", Text(board.txt_CoinTotal));
        GameData.InitSpringRollCookingInfoList();
        Assert.True(GameData.CheckLock(2));

        // The time total is expected to be 6, which is the 10-second round minus the 4 seconds
        // passed. The forward button stays hidden afterwards.
        NotificationCenter.DefaultCenter().PostNotification(null, "WinOrLose_Lose");
        Assert.Equal("Time Out", Text(board.txt_Title));
        Assert.Equal("6", Text(board.txt_TimeTotal));
        Seconds(3);
        Assert.False(board.btn_Forward.GetComponent<Image>().enabled);
    }
}
