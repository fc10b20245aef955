/*
 * Exercises cooking stages: two stage managers that spawn objects from a database and advance
 * stage by stage, the blender drag, and pouring salt then sauce onto meat. Interaction scripts
 * receive method-name strings such as "UI_Next_Show" and "PickleManager_EnableSoySause". The tests
 * observe their effect as the Next panel being shown or the sauce bottle becoming draggable.
 * Timings in the assertions follow each script's delays, so changing a delay shifts the waits
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : Scene
{
    /// <summary>
    /// Shared flow for both managers. It sets the order and stage and a 60-second round, and builds
    /// the first ingredient, the Next panel and a countdown. It then runs the manager through two
    /// SM_LoadNextStage notifications, ending on the fried scene.
    /// </summary>
    private void StagesRunToNext<T>(int orderId, int stage, string[] firstStage, string[] secondStage) where T : Component
    {
        GameData.CurrentOrderID = orderId;
        GameData.CurrentStageIndex = stage;
        (GameData.SecondsPassed, GameData.SecondsThisRound) = (0, 60);
        GameObject ingrediant = Prefab(firstStage[0], "Ingrediant");
        ingrediant.AddComponent<Rigidbody2D>();
        // Registered under the first expected name, with a rigidbody so the velocity it leaves
        // with can be read.
        Resources.Register(firstStage[0], ingrediant);
        UI_Next next = Next();
        UI_CountDown timer = CountDown(out _);
        Script<T>("StageManager");
        Frames();
        Assert.All(firstStage, name => Assert.NotNull(GameObject.Find(name)));

        // After the first notification, the first ingredient is moving at x velocity 100 by 1.1 s.
        // One second later the stage index has advanced and the next stage's objects exist, with
        // Next still hidden.
        NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
        Seconds(1.1f);
        Assert.Equal(100f, GameObject.Find(firstStage[0]).GetComponent<Rigidbody2D>().velocity.x);
        Seconds(1f);
        Assert.Equal(stage + 1, GameData.CurrentStageIndex);
        Assert.All(secondStage, name => Assert.NotNull(GameObject.Find(name)));
        Assert.False(Shown(next));

        // The second notification ends the stages: within 2.1 s Next is shown and the countdown's
        // canvas is off. GoNext loads "SpringRollFried" for both managers.
        NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
        Seconds(2.1f);
        Assert.True(Shown(next));
        Assert.False(timer.GetComponentInParent<Canvas>().enabled);
        next.GoNext();
        Frames();
        Assert.Equal("SpringRollFried", loaded);
    }

    [Fact]
    public void SpringRollStagesSpawnFromTheDatabaseThenShowNext()
    {
        SeedSpringRoll();
        StagesRunToNext<SpringRollStageManager>(2, 1, new[] { "BlenderBowlCelery", "BlenderCelery", "Celery" },
            new[] { "PutTogetherBowlShrimpTwo", "PutTogetherBowlCeleryTwo", "PutTogetherScoopTwo", "SpringRollTwo1" });
    }

    [Fact]
    public void BunStagesSpawnFromTheDatabaseThenShowNext()
    {
        // The bun database is a component and gets one frame to run before the stages start.
        new GameObject("DataBase").AddComponent<DataBaseBaoZi>();
        Frames();
        StagesRunToNext<BaoZiStageManager>(3, 3, new[] { "BlenderBeef", "BlenderBowlBeef", "Beef", "PlateFrom" },
            new[] { "PutTogetherBaoZiBowlThree", "PutTogetherBaoZiScoopThree", "BaoZiThree1" });
    }

    private MovingObject Draggable(string name, float x, string methodName)
    {
        // Each draggable returns to originalPos when dropped short and calls MethodName on
        // success. Its tip runs to TipsEnd.
        GameObject go = Sprite(name, x, 0, null, true);
        go.tag = "Ingrediant";
        return Add<MovingObject>(go, m =>
        {
            m.originalPos = new Vector3(x, 0, 0);
            m.destPos = new Vector3(5, 1, 0);
            m.MethodName = methodName;
            m.TipsEnd = new Vector3(5, 0, 0);
        });
    }

    [Fact]
    public void ADraggedVegetableIsBlendedAndADropAwaySnapsBack()
    {
        // With tips on, the drag tip shows at first and is hidden after 1.5 s.
        GameData.IsTips = true;
        GameObject clickTips = Sprite("ClickTips");
        DragTips dragTips = Add<DragTips>(Sprite("DragTips"), d => d.clickTips = clickTips);
        UI_Next next = Next();
        GameObject particles = Obj("Particles");
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<Renderer>();
        MovingObject vegetable = Draggable("Scallion", -5, "BlenderVegetable_StartBlend");
        Sprite[] steps = { new Sprite("Chopped"), new Sprite("Mashed") };
        Add<Vegetable>(vegetable.gameObject, v => { v.vegetableName = "Scallion"; v.sprSteps = steps; });
        GameObject bowl = Obj("BlenderBowlScallion");
        GameObject[] contents = Enumerable.Range(1, 3).Select(i => Sprite("InBowl" + i, 0, 0, bowl)).ToArray();
        Add<BlenderBowl>(bowl, b => { b.IngrediantInBowl1 = contents[0]; b.IngrediantInBowl2 = contents[1]; b.IngrediantInBowl3 = contents[2]; });
        BlenderVegetable blender = Script<BlenderVegetable>("Blender", b =>
        {
            b.particleOutlet = particles;
            b.bowlName = "BlenderBowlScallion";
            b.MethodName = "UI_Next_Show";
            b.vegetableMaterial = new Material("green");
        });
        Add<BoxCollider2D>(Add<StaticObject>(Obj("BlenderTop", 5, 0)).gameObject, c => c.isTrigger = true);
        Frames();
        Assert.True(dragTips.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("Scallion", blender.vegetableName);
        Seconds(1.5f);
        Assert.False(dragTips.GetComponent<SpriteRenderer>().enabled);

        // Releasing at x -2, far from the blender top at x 5, snaps the vegetable back to -5.
        Drag(-5, 0, -2, 0);
        Frames();
        Assert.Equal(new Vector3(-5, 0, 0), vegetable.transform.position);

        // This path passes over the blender at x 5 but is released at -2. Only the release point
        // counts, so it snaps back and no particles play.
        Input.PressMouse();
        foreach (float x in new[] { -5f, -1f, 5f, 5f, 1f, -2f, -2f })
        {
            Input.mousePosition = new Vector3(x, 0, 0);
            Frames();
        }
        Input.ReleaseMouse();
        Seconds(0.5f);
        Assert.Equal(new Vector3(-5, 0, 0), vegetable.transform.position);
        Assert.False(particles.GetComponent<ParticleSystem>().isPlaying);

        // A real drop at x 5 starts the particles and the first sprite step within 2.1 s, with the
        // first bowl layer showing. About 1.2 s later the mashed sprite is shown. After another
        // 1.2 s the vegetable is gone, only the third layer shows, and Next appears.
        Drag(-5, 0, 5, 0);
        Seconds(2.1f);
        Assert.True(particles.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(steps[0], vegetable.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { true, false, false }, contents.Select(c => c.GetComponent<SpriteRenderer>().enabled));
        Seconds(1.2f);
        Assert.Equal(steps[1], vegetable.GetComponent<SpriteRenderer>().sprite);
        Assert.False(Shown(next));
        Seconds(1.2f);
        Assert.True(vegetable == null);
        Assert.Equal(new[] { false, false, true }, contents.Select(c => c.GetComponent<SpriteRenderer>().enabled));
        Assert.True(Shown(next));
    }

    private GameObject Bottle(string name, float x, string afterDestroy, bool enabled)
    {
        // The bottle drags toward the meat at x 5. Its Destroyer names the method run after it is
        // removed, and a disabled MovingObject keeps it from being dragged.
        MovingObject bottle = Draggable(name, x, "MeetAddIngrediant_StartAdd");
        bottle.enabled = enabled;
        bottle.gameObject.AddComponent<Animator>();
        Obj(name + "Particles", x, 0, 0, "Untagged", bottle.gameObject).AddComponent<ParticleSystem>();
        Add<Destroyer>(bottle.gameObject, d => d.AfterDestroyMethod = afterDestroy);
        return bottle.gameObject;
    }

    [Fact]
    public void SaltThenSauceArePouredOntoTheMeat()
    {
        GameData.IsTips = false;
        UI_Next next = Next();
        GameObject salt = Bottle("SaltBottle", -5, "PickleManager_EnableSoySause", true);
        // The sauce bottle starts disabled at x -8. The salt bottle's after-destroy method is what
        // enables it.
        GameObject sauce = Bottle("SoySaurceBottle", -8, "UI_Next_Show", false);
        Script<PickleManager>("PickleManager", p => { p.strSaltBottle = "SaltBottle"; p.strSauseBottle = "SoySaurceBottle"; });
        GameObject powder = Sprite("Powder", 5, 0), sauceOnMeat = Sprite("Sause", 5, 0);
        GameObject meat = Obj("PorkAddIngrediant", 5, 0);
        Add<BoxCollider2D>(meat, c => c.isTrigger = true);
        // The meat at first accepts only the salt bottle.
        Add<StaticObject>(meat, s => s.whoTouchMe = "SaltBottle");
        MeetAddIngrediant pour = Add<MeetAddIngrediant>(meat, m =>
        {
            m.PowderOnMeet = powder;
            m.SauseOnMeet = sauceOnMeat;
            m.ActionName = "AddSalt";
            m.SaltBottleName = "SaltBottle";
            m.SauseBottleName = "SoySaurceBottle";
        });
        Frames();

        // Dropping the salt sets the Pour trigger and plays its particles. About 3.6 s later the
        // bottle is gone, the powder is fully opaque, the sauce bottle is enabled and the action
        // is "AddSause".
        Drag(-5, 0, 5, 0);
        Seconds(0.5f);
        Assert.Contains("Pour", salt.GetComponent<Animator>().triggers);
        Assert.True(salt.GetComponentInChildren<ParticleSystem>().isPlaying);
        Seconds(3.1f);
        Assert.True(salt == null);
        Assert.Equal(1f, powder.GetComponent<SpriteRenderer>().color.a);
        Assert.True(sauce.GetComponent<MovingObject>().enabled);
        Assert.Equal("AddSause", pour.ActionName);

        // The sauce follows the same timing and ends with its layer opaque and Next shown.
        Drag(-8, 0, 5, 0);
        Seconds(0.5f);
        Assert.Contains("Pour", sauce.GetComponent<Animator>().triggers);
        Seconds(3.1f);
        Assert.True(sauce == null);
        Assert.Equal(1f, sauceOnMeat.GetComponent<SpriteRenderer>().color.a);
        Assert.True(Shown(next));
    }
}
