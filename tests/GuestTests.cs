/*
 * Drives the restaurant guest flow. Tapping a waiting guest sends it walking toward the door while
 * the other guests are removed. A created walker walks to a table and is then replaced by a
 * sitting copy. The Creator helper wires one frog animal, walker and sitter into a creator and
 * sets GameData.CurrentCharactorIndex to 0 before the creator runs.
 */
using UnityEngine;
using Xunit;

public class GuestTests : Scene
{
    private static restaurantCharactorCreator Creator(GameObject parent)
    {
        GameData.CurrentCharactorIndex = 0;
        GameObject animal = Prefab("Frog");
        animal.AddComponent<Animator>();
        GameObject walker = Prefab("FrogWalking");
        // The walker starts at x -10, left of the table, which is why it is later seen moving
        // right.
        walker.transform.position = new Vector3(-10, 0, 0);
        Rigidbody2D body = walker.AddComponent<Rigidbody2D>();
        GameObject sitting = Prefab("FrogSitting");
        GameObject creator = Obj("Creator", 0, 0, 0, "Untagged", parent);
        return Add<restaurantCharactorCreator>(creator, c =>
        {
            c.animalToCreate = new[] { animal };
            c.walkingToCreate = new[] { body };
            c.animalSittingToCreate = new[] { sitting };
        });
    }

    [Fact]
    public void ATappedGuestWalksToTheDoorAndTheOthersGo()
    {
        GameObject door = Obj("doorCurtain", 10, 5);
        // The door's collider starts off, so the test can see the tap enabling it.
        door.AddComponent<BoxCollider2D>().enabled = false;
        restaurantCharactorCreator creator = Creator(Obj("charactorCreator"));
        GameObject[] guests = { Obj("Guest1", 0, 5, 0, "Player"), Obj("Guest2", 3, 5, 0, "Player") };
        foreach (GameObject guest in guests)
        {
            guest.AddComponent<BoxCollider2D>();
            guest.AddComponent<Rigidbody2D>();
            Add<charactorEnterToShop>(guest);
        }
        Frames();

        // Clicking at guest 1's position destroys guest 2 and disables the creator. It enables the
        // door and starts guest 1 right at 6 units per second, so one second later it is near x 6.
        Click(0, 5);
        Assert.True(guests[1] == null);
        Assert.False(creator.enabled);
        Assert.True(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(6, guests[0].GetComponent<Rigidbody2D>().velocity.x, 3);
        Seconds(1);
        Assert.InRange(guests[0].transform.position.x, 5.9f, 6.3f);
    }

    [Fact]
    public void AWalkerReachesTheLeftTableAndSitsThere()
    {
        restaurantCharactorCreator creator = Creator(null);
        GameObject waiting = GameObject.Find("Frog(Clone)");
        // Creating the creator alone already gives the waiting animal clone the "WantaTable"
        // trigger.
        Assert.Contains("WantaTable", waiting.GetComponent<Animator>().triggers);
        // The table is found by the name "Left", with its right chair at x 1 as a child.
        Obj("chairRight", 1, 0, 0, "Untagged", Obj("Left", 0, 0));
        Frames();

        creator.CreateAWalking(0, "Left");
        Frames();
        Assert.True(waiting == null);
        GameObject walker = GameObject.Find("FrogWalking(Clone)");
        // The walker heads right at speed 2 with its x scale flipped to -1. After five seconds it
        // has been replaced by a sitter at the chair's x with y 0.7.
        Assert.Equal((2f, -1f), (walker.GetComponent<Rigidbody2D>().velocity.x, walker.transform.localScale.x));
        Seconds(5);
        Assert.True(walker == null);
        Assert.Equal(new Vector3(1, 0.7f, 0), GameObject.Find("FrogSitting(Clone)").transform.position);
    }
}
