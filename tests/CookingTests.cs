/*
 * Exercises the kitchen's timed parts by advancing simulated seconds. It covers the countdown's
 * colour and sprite bands and its times-up panel, and the progress bar's rise after a
 * notification. It also covers the fire and steam buttons with the fried-percentage meter, and the
 * fried level a roll reaches by the time it is stopped. Meter and WithParticles build shared
 * parts, and GameData counters are reset first so each test starts from zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CookingTests : Scene
{
    [Fact]
    public void CountDownStepsThroughItsBandsThenShowsTimesUp()
    {
        GameData.SecondsPassed = 0;
        GameData.SecondsThisRound = 10;
        UI_CountDown timer = CountDown(out UI_WinTimesUp timesUp);
        ZoomInOut wobble = timer.GetComponent<ZoomInOut>();
        Frames();

        // With 10 s in the round, the bands switch between 4.9 and 5.1 s, then by 7.1 s and by 9.1
        // s. The wobble starts at band 2 with 0.2 and grows to 0.4.
        Seconds(4.9f);
        Assert.Equal((timer.colors[0], timer.spritesFrog[0], 0f), (timer.maskImage.color, timer.characterImage.sprite, wobble.floatStrength));
        Seconds(0.2f);
        Assert.Equal((timer.colors[1], timer.spritesFrog[1], 0f), (timer.maskImage.color, timer.characterImage.sprite, wobble.floatStrength));
        Seconds(2f);
        Assert.Equal((timer.colors[2], timer.spritesFrog[2], 0.2f), (timer.maskImage.color, timer.characterImage.sprite, wobble.floatStrength));
        Seconds(2f);
        Assert.Equal((timer.colors[3], timer.spritesFrog[3], 0.4f), (timer.maskImage.color, timer.characterImage.sprite, wobble.floatStrength));
        Assert.False(Shown(timesUp));

        // At 10.6 s the round is over: time stops and the times-up panel shows its first character
        // sprite.
        Seconds(1.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown(timesUp));
        Assert.Equal(timesUp.spr[0], timesUp.imgCharactor.GetComponent<Image>().sprite);
        // Replay is expected to restore time and load the kitchen scene.
        timesUp.Replay();
        Frames();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("SpringRollKitchen", loaded);
    }

    [Fact]
    public void ProgressBarRisesOneStepPerPiece()
    {
        GameData.CurrentProgressIndex = 0;
        Image bar = Obj("BarTop").AddComponent<Image>();
        Script<UI_GameProgress>("UI_GameProgress", p => p.progressBarTop = bar.gameObject);
        Frames();
        Assert.Equal(0, bar.fillAmount);

        // Half a second after the notification the bar is between 0.1 and 0.2. After 1.5 s it sits
        // between 0.32 and 0.33, with the index advanced by one.
        NotificationCenter.DefaultCenter().PostNotification(null, "UI_GameProgress_UpdateLevel");
        Seconds(0.5f);
        Assert.InRange(bar.fillAmount, 0.1f, 0.2f);
        Seconds(1f);
        Assert.InRange(bar.fillAmount, 0.32f, 0.33f);
        Assert.Equal(1, GameData.CurrentProgressIndex);
    }

    /// <summary>
    /// The system is a child, so WithParticlesPlaying finds it with GetComponentInChildren.
    /// </summary>
    private static GameObject WithParticles(string name)
    {
        GameObject go = Obj(name);
        Obj(name + "System", 0, 0, 0, "Untagged", go).AddComponent<ParticleSystem>().Play();
        return go;
    }

    private UI_FriedPercentage Meter(float total)
    {
        // Resets the elapsed time. The total sets the fry length: with 2, the steam test expects
        // the meter to be done by 2.1 s.
        GameData.FriedTimePass = 0;
        GameData.TotalFriedTime = total;
        UI_FriedPercentage meter = Script<UI_FriedPercentage>("UI_FriedPercentage", m =>
        {
            m.maskImage = Obj("Mask").AddComponent<Image>();
            m.SpritePercentage = new[] { new Sprite("Raw"), new Sprite("Good"), new Sprite("Burnt") };
            m.MethodName = "ButtonFire_TurnItOff";
            m.DelaySecond = 0;
        });
        CanvasOn(meter.gameObject, true);
        return meter;
    }

    [Fact]
    public void FryingIsStoppedByTheFireButtonOnceTheSteamerFires()
    {
        UI_Next next = Next();
        UI_FriedPercentage meter = Meter(10);
        GameObject[] rolls = { Sprite("Roll1"), Sprite("Roll2") };
        foreach (GameObject roll in rolls) Add<Fried>(roll, f => f.DelaySeconds = 0);
        GameObject button = Sprite("ButtonFire", 5, 5, null, true);
        Add<ZoomInOut>(button).enabled = false;
        Add<ButtonFire>(button, b =>
        {
            b.ObectName1 = "Roll1";
            b.ObectName2 = "Roll2";
            b.ParticleFire = WithParticles("Fire");
            b.ParticleBubble = WithParticles("Bubble");
            b.Halo = Obj("Halo");
            b.Halo.AddComponent<Animator>();
            b.SpriteButtonOff = new Sprite("Off");
        });
        Steamer steamer = Script<Steamer>("Steamer");
        Frames();

        // Before the steamer fires, a click is expected to do nothing.
        Click(5, 5);
        Assert.False(Shown(next));
        // FireSound starts frying. 3.2 s later the button wobbles, the meter shows its middle
        // sprite and the rolls are tinted.
        steamer.FireSound();
        Seconds(3.2f);
        Assert.True(button.GetComponent<ZoomInOut>().enabled);
        Assert.Equal(meter.SpritePercentage[1], meter.maskImage.sprite);
        Assert.Equal(new Color(0.97f, 0.84f, 0.42f, 1), rolls[0].GetComponent<SpriteRenderer>().color);

        // The second click stops frying at level 4 and turns off the halo, the fire and the
        // button. Five more seconds leave the level unchanged.
        Click(5, 5);
        Seconds(1);
        Assert.Equal(4, GameData.SpringRollFriedLevel);
        Assert.True(Shown(next));
        Assert.False(Shown(meter));
        Assert.False(GameObject.Find("Halo").GetComponent<Animator>().enabled);
        Assert.False(WithParticlesPlaying("Fire"));
        Assert.Equal("Off", button.GetComponent<SpriteRenderer>().sprite.name);
        Seconds(5);
        Assert.Equal(4, GameData.SpringRollFriedLevel);
    }

    private static bool WithParticlesPlaying(string name) { return GameObject.Find(name).GetComponentInChildren<ParticleSystem>().isPlaying; }

    [Fact]
    public void SteamingShowsNextWhenTheMeterFillsAndTheButtonOpensTheSteamer()
    {
        UI_Next next = Next();
        UI_FriedPercentage meter = Meter(2);
        GameObject[] buns = { Obj("BaoZi1"), Obj("BaoZi2") };
        foreach (GameObject bun in buns) Add<Steam>(bun, s => s.DelaySeconds = 0);
        GameObject steamer = Obj("Steamer");
        Animator lid = steamer.AddComponent<Animator>();
        GameObject button = Sprite("ButtonSteam", 5, 5, steamer, true);
        Add<ZoomInOut>(button);
        Add<ButtonSteam>(button, b =>
        {
            b.StrBaoZi1 = "BaoZi1";
            b.StrBaoZi2 = "BaoZi2";
            b.ParticleFire = WithParticles("Fire");
            b.ParticleSmoke = WithParticles("Smoke");
        });
        // Steaming starts with FireSound, and the 2-second meter is expected to finish by 2.1 s,
        // showing next and hiding the meter.
        Add<Steamer>(steamer).FireSound();
        Seconds(2.1f);
        Assert.True(Shown(next));
        Assert.False(Shown(meter));

        // Clicking the button opens the lid through the SteamerOpen trigger, records level 2 and
        // stops the smoke.
        Click(5, 5);
        Seconds(1);
        Assert.Contains("SteamerOpen", lid.triggers);
        Assert.Equal(2, GameData.SpringRollFriedLevel);
        Assert.False(WithParticlesPlaying("Smoke"));
    }

    [Fact]
    public void TheFriedLevelIsTheStageReachedAtTheStop()
    {
        // All eight rolls start together, so roll i is stopped 0.1 + 0.7 i seconds in, for example
        // 2.2 s for roll 3. Each is expected to record level i.
        Fried[] rolls = Enumerable.Range(0, 8).Select(i => Add<Fried>(Sprite("Roll" + i), f => f.DelaySeconds = 0)).ToArray();
        Seconds(0.1f);
        for (int level = 0; level < 8; level++)
        {
            rolls[level].StopFried();
            Seconds(0.7f);
            Assert.Equal(level, GameData.SpringRollFriedLevel);
        }
        // A roll that is never stopped is expected to record the top level, 8, after 6 s.
        Add<Fried>(Sprite("Unstopped"), f => f.DelaySeconds = 0);
        Seconds(6f);
        Assert.Equal(8, GameData.SpringRollFriedLevel);
    }
}
