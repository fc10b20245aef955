/*
 * Drives a scoop with mouse drags: it dips into the bowl above it, then drags onto a sushi piece.
 * The first test follows ContainerWithRank through GameData.FillIndex, the rated distance and
 * MoveToPos carrying the piece away. The second follows Scoop1's own fillIndex through four
 * fillings across two pieces, the second of which is a registered prefab.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoopTests : Scene
{
    /// <summary>Dips the scoop at (-6, 0) into the bowl above it and brings it back.</summary>
    private static void Dip()
    {
        Drag(-6, 0, -6, 3);
        Drag(-6, 3, -6, 0);
    }

    private static GameObject ScoopAt(float x)
    {
        GameObject scoop = Sprite("scoop", x, 0, null, true);
        // The scoop is moved to z -1 after Sprite places it, while its two children stay at z 0.
        scoop.transform.position = new Vector3(x, 0, -1);
        Sprite("scoopCenter", x, 0, scoop);
        // The ingredient shown on the scoop starts hidden.
        Sprite("ingrediantOnScoop", x, 0, scoop).GetComponent<SpriteRenderer>().enabled = false;
        BowlAt("bowl", 3);
        return scoop;
    }

    /// <summary>A piece that MoveToPos carries off to the right once it is filled.</summary>
    private static MoveToPos Carrier(GameObject piece)
    {
        MoveToPos move = Add<MoveToPos>(piece, m => { m.endPos = new Vector3(20, 0, 0); m.methodName = "CreateSecondSushi"; m.goParticles = Prefab("Foam"); });
        // Disabled at once so the piece stays put. The tests expect it enabled only after the
        // piece is filled.
        move.enabled = false;
        return move;
    }

    [Fact]
    public void ContainerWithRankRatesTwoDropsAndCarriesThePieceOff()
    {
        // FillIndex starts at 1. A dip makes it 2, the drop on the first topping makes it 3, and
        // the second dip and drop wrap it back to 1.
        GameData.FillIndex = 1;
        GameObject scoop = ScoopAt(-6);
        Scoop scooping = Add<Scoop>(scoop, s => s.sushiPreName = "sushi");
        // The tips object is found by the name in strTips and sits far from the drop points.
        Sprite("tips", 10, 10);
        GameObject piece = Sprite("sushi1");
        GameObject topping1 = Sprite("Topping1", -0.5f, 0, piece), topping2 = Sprite("Topping2", 0.5f, 0, piece);
        Add<ContainerWithRank>(piece, c =>
        {
            c.strScoopCenter = "scoopCenter";
            c.strScoop = "scoop";
            c.strTips = "tips";
            c.strIngrediantOnScoop = "ingrediantOnScoop";
            c.distanceDemanded = 3;
            c.ingrediant1 = topping1;
            c.ingrediant2 = topping2;
        });
        MoveToPos move = Carrier(piece);
        Frames();

        Dip();
        Assert.Equal(2, GameData.FillIndex);
        // This drop at (-0.5, 0.5) lands 0.5 from Topping1 at (-0.5, 0).
        Drag(-6, 0, -0.5f, 0.5f);
        Assert.Equal(3, GameData.FillIndex);
        Dip();
        // This drop at (0.5, 1) lands 1 from Topping2 at (0.5, 0).
        Drag(-6, 0, 0.5f, 1);
        Assert.Equal(1, GameData.FillIndex);
        // The expected 0.75 is the mean of the two drop distances, 0.5 and 1.
        Assert.Equal(0.75f, GameData.Piece1Distance, 3);
        Assert.True(move.enabled);
        Assert.False(scooping.enabled);

        // After three seconds the piece is expected at endPos, and a second piece named sushi2
        // must exist.
        Seconds(3);
        Assert.Equal(new Vector3(20, 0, 0), piece.transform.position);
        Assert.NotNull(GameObject.Find("sushi2"));
    }

    [Fact]
    public void ScoopOneFillsTwoPiecesInNineSteps()
    {
        GameObject scoop = ScoopAt(-6);
        Scoop1 scooping = Add<Scoop1>(scoop, s => s.sushiPreName = "sushi");
        string[] fillings = { "1a", "1b", "2a", "2b" };
        GameObject[] shown = fillings.Select(f => Sprite("ingrediantInSuShi" + f)).ToArray();
        foreach (GameObject filling in shown) filling.GetComponent<SpriteRenderer>().enabled = false;
        // The first piece sits at x 2, where each round's drag drops the scoop.
        GameObject piece = Obj("sushi1", 2, 0);
        Add<BoxCollider2D>(piece, c => c.isTrigger = true);
        Add<Container>(piece, c => c.whoTouchMe = "scoop");
        Carrier(piece);
        GameObject second = Prefab("sushi2");
        second.transform.position = new Vector3(2, 0, 0);
        second.GetComponent<BoxCollider2D>().isTrigger = true;
        second.AddComponent<Container>().whoTouchMe = "scoop";
        Carrier(second);
        // The second piece exists only as a prefab registered under "sushi2", so the expected
        // sushi2 must come from that registration.
        Resources.Register("sushi2", second);
        Frames();

        // Each round dips, drops at x 2 and returns. After round i, the i-th filling sprite must
        // be visible.
        for (int i = 0; i < 4; i++)
        {
            Dip();
            Drag(-6, 0, 2, 0);
            Drag(2, 0, -6, 0);
            Assert.True(shown[i].GetComponent<SpriteRenderer>().enabled);
            if (i == 1)
            {
                // After the first piece's two fillings, three seconds pass and fillIndex is
                // expected at 5. The last two rounds bring it to 9.
                Seconds(3);
                Assert.Equal(5, scooping.fillIndex);
            }
        }
        Assert.Equal(9, scooping.fillIndex);
        Assert.True(GameObject.Find("sushi2").GetComponent<MoveToPos>().enabled);
    }
}
