/*
 * Checks small behaviours one at a time. A second SoundManager must give way to the first across a
 * scene load, and its effect and music switches must hold. One-purpose components must act on time
 * and collisions, and notifications must reach live handlers with or without data. RandomUtil must
 * keep its picks in range and off the filter list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BehaviourTests : Scene
{
    [Fact]
    public void OneSoundManagerOutlivesScenesAndHonoursItsSwitches()
    {
        AudioClip whip = new AudioClip("whip", 1f), other = new AudioClip("other");
        // A second SoundManager. After the scene load, the base scene's manager is expected to
        // stay the instance and this one to be destroyed.
        Script<SoundManager>("SecondSoundManager");
        SceneManager.LoadScene("Kitchen");
        Frames();
        Assert.True(SoundManager.instance == sound);
        Assert.Null(GameObject.Find("SecondSoundManager"));

        // While the whip plays, PlaySingle2 is expected to leave it alone. Once it has ended, 1.1
        // s on, the new clip takes its place.
        Script<Steamer>("Steamer", s => s.ClipWhip = whip).WhipSound();
        sound.PlaySingle2(other);
        Assert.Equal(whip, sound.efxSource.clip);
        Seconds(1.1f);
        Assert.False(sound.efxSource.isPlaying);
        sound.PlaySingle2(other);
        Assert.Equal(other, sound.efxSource.clip);
        Script<PlaySound>("PlaySound", p => p.ClipNeedToPlay = whip);
        Frames();
        Assert.Equal(whip, sound.efxSourceLong.clip);

        // With effects off, PlaySingle and StopSingle are expected to leave the playing clip
        // untouched.
        sound.EffectEnable = false;
        sound.PlaySingle(whip);
        sound.StopSingle();
        Assert.Equal((other, true), (sound.efxSource.clip, sound.efxSource.isPlaying));
        sound.MusicEnable = false;
        Assert.False(sound.musicSource.isPlaying);
        sound.MusicEnable = true;
        Assert.True(sound.musicSource.isPlaying);
    }

    [Fact]
    public void SmallBehavioursDoTheirOneThing()
    {
        Blink blink = Add<Blink>(Sprite("Blink"));
        ZoomInOut zoom = Add<ZoomInOut>(Obj("Zoom"), z => z.floatStrength = 1);
        GameObject selfDestroying = Obj("SelfDestroy");
        Add<SelfDestroy>(selfDestroying, s => s.seconds = 0.5f);
        GameObject particles = Obj("Particles");
        ParticleSystem system = particles.AddComponent<ParticleSystem>();
        system.duration = 0.3f;
        system.Play();
        particles.AddComponent<DestroyFinishedParticles>();
        GameObject remover = Obj("Remover", 0, -5);
        Add<BoxCollider2D>(remover, c => c.isTrigger = true);
        remover.AddComponent<Remover>();
        GameObject falling = Obj("Falling", 0, -3);
        falling.AddComponent<BoxCollider2D>();
        falling.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -10);
        TextMesh text = Obj("Text").AddComponent<TextMesh>();
        AddScore2 score = Script<AddScore2>("Score", s => s.text1 = text);
        score.gameObject.AddComponent<Rigidbody2D>();
        UI_Next next = Next();
        GameObject mover = Obj("MoveToRight");
        mover.AddComponent<Rigidbody2D>();
        Add<MoveToRight>(mover, m => { m.methodName = "UI_Next_Show"; m.goParticles = Prefab("Smoke"); });
        Frames();

        score.SetScore(3);
        Seconds(0.1f);
        // Blink's alpha is |sin(5t)|. The zoom scale is 1 + (sin(5t) + 1) / 10, which runs from
        // 1.0 at sin -1 to 1.2 at sin 1.
        Assert.Equal(Mathf.Abs(Mathf.Sin(Time.time * 5)), blink.GetComponent<SpriteRenderer>().color.a, 4);
        Assert.Equal(1 + (Mathf.Sin(Time.time * 5) + 1) / 10f, zoom.transform.localScale.x, 4);
        Assert.Equal("+3", text.text);
        Assert.True(score.transform.position.y > 7);
        Assert.True(Shown(next));
        Assert.Equal(40, mover.GetComponent<Rigidbody2D>().velocity.x);
        Assert.NotNull(GameObject.Find("Smoke(Clone)"));
        // At 0.4 s, three things hold. Falling, leaving y -3 at 10 units/s, has met the 1 x 1
        // trigger at y -5, since the boxes overlap once their centres are 1 apart, at y -4 after
        // 0.1 s. The 0.3 s particles are done. SelfDestroy's 0.5 s has not yet passed.
        Seconds(0.3f);
        Assert.True(falling == null);
        Assert.True(particles == null);
        Assert.False(selfDestroying == null);
        Seconds(0.2f);
        Assert.True(selfDestroying == null);
        // The score is expected to be gone 2.1 s after SetScore.
        Seconds(1.5f);
        Assert.True(score == null);
        DestroyMethod destroyMethod = Script<DestroyMethod>("DestroyMethod");
        // Destroy takes effect only at the end of a frame, so one frame must pass before the
        // check.
        destroyMethod.DestroyMe();
        Frames();
        Assert.True(destroyMethod == null);
    }

    [Fact]
    public void NotificationsReachHandlersWithAndWithoutTheirNotificationAndSkipTheDestroyed()
    {
        StaticObject target = Script<StaticObject>("Blender");
        UI_Next gone = Next(), next = Next();
        Frames();
        Object.Destroy(gone.gameObject);
        Frames();

        // The first handler takes the notification's data. For the second post, the destroyed
        // UI_Next must be skipped and the live one shown.
        NotificationCenter.DefaultCenter().PostNotification(null, "StaticObject_RereshWhoTouchMe", "Carrot");
        NotificationCenter.DefaultCenter().PostNotification(null, "UI_Next_Show");
        Assert.Equal("Carrot", target.whoTouchMe);
        Assert.True(Shown(next));
    }

    [Fact]
    public void RandomPicksStayInRangeAndApartFromTheFilter()
    {
        // With every value from 5 to 7 filtered out, the result is 4, one below the range. The
        // next line's constant 6 shows that the upper bound 8 is never picked.
        Assert.Equal(4, RandomUtil.Range(5, 8, new List<int> { 5, 6, 7 }));
        Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(6, RandomUtil.Range(5, 8, new List<int> { 5, 7 })));
        int[] picks = RandomUtil.NonRepetitiveRange(10, 20, 10);
        Assert.Equal(Enumerable.Range(10, 10), picks.OrderBy(p => p));
        // Asking for more distinct values than the range holds gives an empty array.
        Assert.Empty(RandomUtil.NonRepetitiveRange(0, 3, 5));
        Assert.Equal(new[] { 7, 8, 9 }, RandomUtil.NonRepetitiveArray(new[] { 7, 8, 9 }, 3).OrderBy(p => p));
    }
}
