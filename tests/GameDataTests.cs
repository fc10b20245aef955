/*
 * Checks the static GameData store against a seeded spring-roll database: which orders exist and
 * are locked, and which objects a stage lists. It also checks that unlocking survives a second
 * seeding and the star-scoring formula. Because GameData is static, each test sets the fields it
 * reads.
 */
using System.Linq;
using Xunit;

public class GameDataTests : Scene
{
    [Fact]
    public void RecipesFromTheSeededDatabase()
    {
        SeedSpringRoll();
        GameData.InitSpringRollCookingInfoList();

        // The seed gives orders 1 to 3, and only order 1 starts unlocked.
        Assert.Equal(new[] { 1, 2, 3 }, GameData.CookingInfoList.Select(c => c.OrderID));
        Assert.False(GameData.CheckLock(1));
        Assert.True(GameData.CheckLock(2));
        Assert.True(GameData.CheckLock(3));
        GameData.InitCookingObjectList(1, 1);
        Assert.Equal(new[] { "BlenderBowlScallion", "BlenderScallion", "Scallion" }, GameData.CookingObjectList.Select(o => o.ObjectName));
        GameData.InitCookingObjectList(2, 3);
        // Order and stage pairs with no rows give an empty list rather than throwing.
        Assert.Empty(GameData.CookingObjectList);
        GameData.InitCookingObjectList(1, 6);
        Assert.Empty(GameData.CookingObjectList);
    }

    [Fact]
    public void UnlockingKeepsThroughASecondSeeding()
    {
        SeedSpringRoll();
        GameData.UnlockNextLevel(0, 1, 3);
        // Reseeding after the unlock keeps order 2 open and order 1's three stars, so seeding does
        // not overwrite saved progress.
        SeedSpringRoll();
        GameData.InitSpringRollCookingInfoList();

        Assert.False(GameData.CheckLock(2));
        Assert.True(GameData.CheckLock(3));
        Assert.Equal(3, GameData.CookingInfoList[0].Stars);
    }

    [Theory]
    [InlineData(0.5f, 0.5f, 4, 3)]
    [InlineData(0.5f, 1.5f, 4, 2)]
    [InlineData(1.5f, 2.5f, 4, 1)]
    [InlineData(0.5f, 0.5f, 8, 2)]
    [InlineData(2.5f, 2.5f, 0, 0)]
    public void StarsByDistanceAndFriedLevel(float distance1, float distance2, int friedLevel, int stars)
    {
        GameData.Piece1Distance = distance1;
        GameData.Piece2Distance = distance2;
        GameData.SpringRollFriedLevel = friedLevel;

        GameData.CalculateStars(GameData.FriedType.HaveFried);

        Assert.Equal(stars, GameData.StarsTotal);
    }
}
