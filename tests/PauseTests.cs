/*
 * Checks that the pause and menu screens freeze game time and hide both the game canvas and the
 * common bar, and that leaving them restores all three. Common builds the shared starting pieces,
 * and each test runs one frame before pressing anything.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Scene
{
    /// <summary>
    /// The game canvas starts enabled and is listed in canvasToHide. The common bar's own canvas is
    /// switched on, so Shown(common) reads true before any screen opens.
    /// </summary>
    private UI_Common Common(out Canvas game)
    {
        GameObject gameUi = Obj("GameCanvas");
        game = gameUi.AddComponent<Canvas>();
        UI_Common common = Script<UI_Common>("UI_Common", c => c.canvasToHide = new[] { gameUi });
        CanvasOn(common.gameObject, true);
        return common;
    }

    [Fact]
    public void PauseFreezesAndBackResumes()
    {
        UI_Common common = Common(out Canvas game);
        // The pause screen gets the same game canvas to show again, and the check after Back
        // expects it enabled.
        UI_Pause pause = Script<UI_Pause>("UI_Pause", p => { p.ui_common = common.gameObject; p.canvasToShow = new[] { game.gameObject }; });
        CanvasOn(pause.gameObject);
        common.ui_Pause = pause.gameObject;
        Frames();

        common.showPause();
        // A timeScale of 0 means game time is frozen. The tuple compares all four states in one
        // assertion.
        Assert.Equal((0f, false, false, true), (Time.timeScale, game.enabled, Shown(common), Shown(pause)));
        pause.Back();
        Assert.Equal((1f, true, true, false), (Time.timeScale, game.enabled, Shown(common), Shown(pause)));

        common.showPause();
        pause.Replay();
        Frames();
        Assert.Equal((1f, "Entry"), (Time.timeScale, loaded));
        Frames();
        // Clearing loaded proves that the next "Entry" comes from ToMain and is not left over from
        // Replay.
        loaded = null;
        // A fresh UI_Pause with no fields set is enough for ToMain.
        Script<UI_Pause>("UI_Pause").ToMain();
        Frames();
        Assert.Equal("Entry", loaded);
    }

    [Fact]
    public void TheMenuOpensAndItsClickResumes()
    {
        UI_Common common = Common(out Canvas game);
        UI_Menu menu = Script<UI_Menu>("UI_Menu");
        CanvasOn(menu.gameObject);
        Frames();

        common.showMenu();
        Assert.Equal((0f, false, false, true), (Time.timeScale, game.enabled, Shown(common), Shown(menu)));
        // The click handler gets the menu's own object. The expected state after it matches the
        // one after Back.
        menu.OnClick(menu.gameObject);
        Assert.Equal((1f, true, true, false), (Time.timeScale, game.enabled, Shown(common), Shown(menu)));
    }
}
