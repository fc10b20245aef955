/*
 * Drives the spring-roll assembling step through clicks and drags. A scoop takes fillings from
 * bowls in the order GameData.FillIndex sets and drops each on a wrapper. Four taps then roll the
 * wrapper away and show the next button. Scoop, WrapperPrefab and TwoBowlScoop build the shared
 * scene, and tips keeps the hint object for later asserts. The two-filling test walks FillIndex
 * through 1, 2, 3, 4 and back to 1, and the one-filling test through 1, 2, 1. The third test
 * checks that wrong bowls and far drops leave FillIndex alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AssemblingTests : Scene
{
    /// <summary>
    /// Set by Scoop. The two-filling test expects this hint to show while the first filling is held
    /// near the wrapper.
    /// </summary>
    private GameObject tips;

    /// <summary>The scoop at (-6, 0), in front, with its centre and the fillings it carries.</summary>
    private GameObject Scoop(string name)
    {
        GameObject scoop = Sprite(name, -6, 0, null, true);
        // Raycasts here sort hits by z, lowest first, so z -1 puts the scoop ahead of any collider
        // at z 0 under the same point. The two-filling test checks that the scoop comes back to
        // exactly this spot.
        scoop.transform.position = new Vector3(-6, 0, -1);
        Sprite("scoopCenter", -6, 0, scoop);
        // Both filling sprites start hidden, and scooping the first bowl is expected to show the
        // first one.
        Sprite("Ingrediant1OnScoop", -6, 0, scoop).GetComponent<SpriteRenderer>().enabled = false;
        Sprite("Ingrediant2OnScoop", -6, 0, scoop).GetComponent<SpriteRenderer>().enabled = false;
        // Placed at (10, 10), away from every drag. These names match the strTips and strAnchor
        // that WrapperPrefab gives the rank component.
        tips = Sprite("tips", 10, 10);
        Sprite("anchor", 10, 10);
        return scoop;
    }

    /// <summary>A wrapper prefab at (0, 0): its fillings sit at x -0.5 and 0.5, and SpringRollHit waits.</summary>
    private static GameObject WrapperPrefab<T>() where T : MonoBehaviour
    {
        GameObject wrapper = Prefab("SpringRollOne1");
        GameObject[] fillings = new[] { -0.5f, 0.5f }.Select(x =>
        {
            GameObject filling = Prefab("Filling" + x);
            filling.transform.parent = wrapper.transform;
            filling.transform.localPosition = new Vector3(x, 0, 0);
            return filling;
        }).ToArray();
        // T is WrapperWithRank or WrapperOneTimeWithRank. Using dynamic sets the fields both
        // declare without needing a shared type, so a missing field fails at run time rather than
        // at compile time.
        dynamic rank = wrapper.AddComponent<T>();
        rank.strScoopCenter = "scoopCenter";
        rank.strScoop = "scoopOne";
        rank.strTips = "tips";
        rank.strAnchor = "anchor";
        rank.strIngrediant1OnScoop = "Ingrediant1OnScoop";
        rank.distanceDemanded = 3f;
        rank.ingrediant1 = fillings[0];
        // Only the two-filling rank gets the second filling, and the one-filling kind knows the
        // first alone.
        if (rank is WrapperWithRank two)
        {
            two.strIngrediant2OnScoop = "Ingrediant2OnScoop";
            two.ingrediant2 = fillings[1];
        }
        SpringRollHit hit = wrapper.AddComponent<SpringRollHit>();
        // Kept off so rolling can't start early. The tests expect the rank component to switch it
        // on once every filling is placed, and to leave it off otherwise.
        hit.enabled = false;
        hit.HitParticle = Prefab("HitParticle");
        hit.FinishParticle = Prefab("FinishParticle");
        hit.Wrapper = wrapper;
        hit.Ingrediant1OnWrapper = fillings[0];
        hit.Ingrediant2OnWrapper = fillings[1];
        // Four roll sprites, and TapFourTimes taps four times before the wrapper is expected to be
        // gone.
        hit.SpriteSpringRoll = Enumerable.Range(0, 4).Select(i => new Sprite("Roll" + i)).ToArray();
        // The notification posted when rolling ends, after which each test's UI_Next is expected
        // to show.
        hit.MethodName = "UI_Next_Show";
        return wrapper;
    }

    /// <summary>The two-filling scoop at the first fill step, with its two bowls above and below it.</summary>
    private GameObject TwoBowlScoop()
    {
        GameData.FillIndex = 1;
        GameObject scoop = Scoop("scoopOne");
        Add<PutTogetherScoop>(scoop, s =>
        {
            s.FirstBowlName = "BowlPork";
            s.SecondBowlName = "BowlScallion";
            s.Ingrediant1OnScoop = scoop.transform.Find("Ingrediant1OnScoop").gameObject;
            s.Ingrediant2OnScoop = scoop.transform.Find("Ingrediant2OnScoop").gameObject;
        });
        // The first bowl, pork, sits where drags to (-6, 5) end, and the second, scallion, where
        // drags to (-6, -5) end.
        BowlAt("BowlPork", 5);
        BowlAt("BowlScallion", -5);
        return scoop;
    }

    private static void TapFourTimes()
    {
        for (int i = 0; i < 4; i++)
        {
            // Taps the wrapper's spot at (0, 0), 0.3 s apart.
            Click(0, 0);
            Seconds(0.3f);
        }
    }

    [Fact]
    public void TwoFillingsAreScoopedPlacedAndRolled()
    {
        GameData.IsTips = true;
        UI_Next next = Next();
        GameObject clickTips = Add<ClickTips>(Sprite("ClickTips"), c => c.dragTips = Sprite("DragTips")).gameObject;
        GameObject scoop = TwoBowlScoop();
        Add<PutTogetherBowl>(Sprite("WrapperBowl", 6, 5, null, true), b => b.ingrediant1 = WrapperPrefab<WrapperWithRank>());
        Frames();
        Assert.True(clickTips.GetComponent<SpriteRenderer>().enabled);

        // Clicking the wrapper bowl at (6, 5) is expected to bring a SpringRollOne1 into the
        // scene, which is then found by name.
        Click(6, 5);
        GameObject wrapper = GameObject.Find("SpringRollOne1");
        WrapperWithRank rank = wrapper.GetComponent<WrapperWithRank>();
        Drag(-6, 0, -6, 5);
        Assert.Equal(2, GameData.FillIndex);
        Assert.True(scoop.transform.Find("Ingrediant1OnScoop").gameObject.GetComponent<SpriteRenderer>().enabled);

        // Done by hand, frame by frame, so the hint can be checked mid-way: press at the first
        // bowl, pause at x -1.5, then release at x -0.8.
        Input.mousePosition = new Vector3(-6, 5, 0);
        Input.PressMouse();
        Frames();
        Input.mousePosition = new Vector3(-1.5f, 0, 0);
        Frames(2);
        Assert.True(tips.GetComponent<SpriteRenderer>().enabled);
        Input.mousePosition = new Vector3(-0.8f, 0, 0);
        Frames(2);
        Input.ReleaseMouse();
        Frames(2);
        // The first filling is expected to land at the release point with z -0.6, and the scoop to
        // return to its start.
        Assert.Equal(3, GameData.FillIndex);
        Assert.Equal(new Vector3(-0.8f, 0, -0.6f), rank.ingrediant1.transform.position);
        Assert.Equal(new Vector3(-6, 0, -1), scoop.transform.position);

        Drag(-6, 0, -6, -5);
        Assert.Equal(4, GameData.FillIndex);
        // Dropping the second filling ends the round. FillIndex wraps to 1, the rank stops and
        // SpringRollHit takes over, and Piece1Distance is compared to three decimal places.
        Drag(-6, -5, 0.5f, 0.5f);
        Assert.Equal(1, GameData.FillIndex);
        Assert.Equal(0.4f, GameData.Piece1Distance, 3);
        Assert.False(rank.enabled);
        Assert.True(wrapper.GetComponent<SpringRollHit>().enabled);

        TapFourTimes();
        Assert.True(wrapper == null);
        Assert.True(Shown(next));
    }

    [Fact]
    public void OneFillingIsScoopedPlacedAndRolled()
    {
        GameData.IsTips = false;
        GameData.FillIndex = 1;
        UI_Next next = Next();
        GameObject scoop = Scoop("scoopOne");
        Add<PutTogetherOneTimeScoop>(scoop, s => { s.FirstBowlName = "BowlPork"; s.Ingrediant1OnScoop = scoop.transform.Find("Ingrediant1OnScoop").gameObject; });
        BowlAt("BowlPork", 5);
        GameObject wrapper = Object.Instantiate(WrapperPrefab<WrapperOneTimeWithRank>());
        Frames();

        Drag(-6, 0, -6, 5);
        Assert.Equal(2, GameData.FillIndex);
        // One filling means one trip, so this drop already ends the round, and both recorded piece
        // positions are expected to be equal.
        Drag(-6, 5, -0.5f, 1);
        Assert.Equal(1, GameData.FillIndex);
        Assert.Equal(1f, GameData.Piece1Distance, 3);
        Assert.Equal(GameData.Piece1Pos1, GameData.Piece1Pos2);

        TapFourTimes();
        Assert.True(wrapper == null);
        Assert.True(Shown(next));
    }

    [Fact]
    public void FillingsOutOfTurnOrOutOfRangeChangeNothing()
    {
        GameObject scoop = TwoBowlScoop();
        GameObject wrapper = Object.Instantiate(WrapperPrefab<WrapperWithRank>());
        Frames();

        // Scallion at step 1 is out of turn, so nothing changes, and the scoop stays where it was
        // dropped, as the next drag's start shows.
        Drag(-6, 0, -6, -5);
        Assert.Equal(1, GameData.FillIndex);
        Drag(-6, -5, -6, 5);
        Assert.Equal(2, GameData.FillIndex);
        // At step 2 the carried filling must go to the wrapper first, so the second bowl is still
        // refused.
        Drag(-6, 5, -6, -5);
        Assert.Equal(2, GameData.FillIndex);
        // (-4, 0) lies 3.5 units from the first filling at (-0.5, 0), beyond distanceDemanded 3.
        // The drop is refused and the scoop stays there at z -1.
        Drag(-6, -5, -4, 0);
        Assert.Equal(2, GameData.FillIndex);
        Assert.Equal(new Vector3(-4, 0, -1), scoop.transform.position);
        Assert.False(wrapper.GetComponent<SpringRollHit>().enabled);
    }
}
