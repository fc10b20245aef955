/*
 * Exercises two fruit minigames on the shared test scene: a card-matching round and a
 * falling-fruit sorting round. Each test builds its objects in code with the tags the game
 * searches for ("Finish" for cards, "Ingrediant" for fruit). It configures the manager script
 * through a setup callback, then advances frames and simulated seconds while issuing drags.
 * Assertions check positions, sprites, sounds and spawned clones. The helpers only build objects,
 * so the order of setup, first frame, waits and drags decides what state each assertion sees.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FruitTests : Scene
{
    /// <summary>
    /// Makes one object per x at height y, so Places(3, -4, 4) gives slots at (-4, 3) and (4, 3)
    /// for a two-pair layout.
    /// </summary>
    private static GameObject[] Places(float y, params float[] xs) { return xs.Select(x => Obj("Place", x, y)).ToArray(); }

    /// <summary>
    /// Each card is named "Card" plus its fruit, which lets the test find a fruit's card with
    /// GameObject.Find. Its trigger collider lets a dropped fruit register an overlap. The text
    /// renderer starts disabled so a match can be seen switching it on.
    /// </summary>
    private static GameObject Card(string fruit)
    {
        GameObject card = Prefab("Card" + fruit, "Finish");
        card.GetComponent<BoxCollider2D>().isTrigger = true;
        MatchCard match = card.AddComponent<MatchCard>();
        match.ObjectName = fruit;
        match.MatchCardText = Prefab("Text", "Untagged", false);
        match.MatchCardText.GetComponent<SpriteRenderer>().enabled = false;
        match.MatchCardPic = Prefab("Pic", "Untagged", false);
        match.MatchCardText.transform.parent = match.MatchCardPic.transform.parent = card.transform;
        match.SpriteColored = new Sprite(fruit + "Coloured");
        match.ParticleComplete = Prefab("Sparkle", "Untagged", false);
        return card;
    }

    /// <summary>
    /// Each fruit shares its ObjectName with one card. Its single wrong-answer clip is the clip
    /// name the test expects after a mismatched drop.
    /// </summary>
    private static GameObject Thing(string fruit)
    {
        GameObject thing = Prefab(fruit, "Ingrediant");
        MatchObject match = thing.AddComponent<MatchObject>();
        match.ObjectName = fruit;
        match.ClipsWrong = new[] { new AudioClip("tryAgain") };
        return thing;
    }

    [Fact]
    public void MatchedCardsCompleteTheRoundAndTheNextIsLaidOut()
    {
        // Three fruits are supplied, but the first round lays out only two pairs (asserted below).
        // The round after it uses all three.
        string[] fruits = { "Apple", "Pear", "Plum" };
        Script<MatchCardManager>("MatchCardManager", m =>
        {
            (m.TwoCardsPos, m.TwoObjectsPos) = (Places(3, -4, 4), Places(-3, -4, 4));
            (m.ThreeCardsPos, m.ThreeObjectsPos) = (Places(3, -6, -2, 2), Places(-3, -6, -2, 2));
            m.CardList = fruits.Select(Card).ToArray();
            m.ObjectList = fruits.Select(Thing).ToArray();
            m.ClipCheers = m.ClipLetsLearnMore = new[] { new AudioClip("cheer") };
            m.ParticleCelebration = Prefab("Celebration", "Untagged", false);
        });
        Frames();
        Seconds(0.7f);
        MatchObject[] things = GameObject.FindGameObjectsWithTag("Ingrediant").Select(g => g.GetComponent<MatchObject>()).ToArray();
        Assert.Equal(2, things.Length);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Finish").Length);

        MatchObject first = things[0], second = things[1];
        MatchCard card = GameObject.Find("Card" + first.ObjectName).GetComponent<MatchCard>();
        Vector3 start = first.transform.position, other = GameObject.Find("Card" + second.ObjectName).transform.position;
        // Dropping the first fruit on the other fruit's card is a mismatch, so the fruit returns
        // exactly to its start and the retry clip plays.
        Drag(start.x, start.y, other.x, other.y);
        Frames();
        Assert.Equal(start, first.transform.position);
        Assert.Equal("tryAgain", sound.efxSourceLong.clip.name);

        Drag(start.x, start.y, card.transform.position.x, card.transform.position.y);
        Frames();
        // Destroyed objects compare equal to null through the engine's overloaded ==, so the check
        // uses == rather than Assert.Null.
        Assert.True(first == null);
        Assert.True(card.MatchCardText.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(card.SpriteColored, card.MatchCardPic.GetComponent<SpriteRenderer>().sprite);
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));

        Vector3 secondCard = GameObject.Find("Card" + second.ObjectName).transform.position;
        Drag(second.transform.position.x, second.transform.position.y, secondCard.x, secondCard.y);
        // The second match clears every card and spawns the celebration within 1.1 s. Three
        // seconds later the next round holds three cards and three fruits.
        Seconds(1.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Finish"));
        Assert.NotNull(GameObject.Find("Celebration(Clone)"));
        Seconds(3);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Finish").Length);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Ingrediant").Length);
    }

    /// <summary>
    /// The basket sits at y -5 with a trigger collider and its category name. A matching "DropPos"
    /// object is created one unit below it, found only by name.
    /// </summary>
    private static GameObject Basket(string type, float x)
    {
        GameObject basket = Obj(type + "Basket", x, -5);
        Add<BoxCollider2D>(basket, c => c.isTrigger = true);
        Add<BasketCategory>(basket, b => b.BasketType = type);
        Obj(type + "DropPos", x, -6);
        return basket;
    }

    /// <summary>
    /// A fruit that was dropped has its polygon collider disabled, so Single returns the one still
    /// in play. It throws if none or several are active.
    /// </summary>
    private static GameObject Falling()
    {
        return GameObject.FindGameObjectsWithTag("Ingrediant").Single(f => f.GetComponent<PolygonCollider2D>().enabled);
    }

    [Fact]
    public void FruitInItsBasketEndsTheRoundAndFruitElsewhereFallsAway()
    {
        GameObject fruitBasket = Basket("Fruit", -5), vegetableBasket = Basket("Vegetable", 5);
        GameObject apple = Prefab("Apple", "Ingrediant");
        apple.transform.position = new Vector3(1, 6, 0);
        apple.AddComponent<Rigidbody2D>();
        apple.AddComponent<PolygonCollider2D>().isTrigger = true;
        FruitDropping dropping = apple.AddComponent<FruitDropping>();
        dropping.Type = "Fruit";
        dropping.ClipsCorrect = new[] { new AudioClip("yes") };
        dropping.StarsParticle = Prefab("Stars");
        Script<CategoryObjectEmiter>("Emiter", e =>
        {
            e.CategoryObjects = new[] { apple };
            e.Intervals = new float[] { 1, 1, 1, 1, 1 };
            e.Counts = new[] { 1, 2, 2, 3, 3 };
            e.ParticleCelebrate = Prefab("Celebrate");
            e.ClipsLetsLearnMore = new[] { new AudioClip("learn") };
            e.CountDown = Prefab("CountDown");
        }, 0, 8);
        Frames();
        Seconds(1.9f);

        GameObject wrong = Falling();
        // Dropping the fruit on the vegetable basket at x 5 sends it down at y velocity -4. It
        // also disables its collider so it can't be grabbed again.
        Drag(wrong.transform.position.x, wrong.transform.position.y, 5, -5);
        Frames();
        Assert.Equal(-4f, wrong.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(wrong.GetComponent<PolygonCollider2D>().enabled);
        Seconds(0.8f);

        GameObject right = Falling();
        // Dropping on the fruit basket parents the fruit to it and snaps it to the basket's x of
        // -5.
        Drag(right.transform.position.x, right.transform.position.y, -5, -5);
        Frames();
        Assert.Equal(fruitBasket.transform, right.transform.parent);
        Assert.Equal(-5, right.transform.position.x, 3);
        Seconds(1);
        Assert.NotNull(GameObject.Find("Celebrate(Clone)"));
        Seconds(1);
        // Two seconds after the correct drop, the celebration has appeared and all fruit is gone.
        // Two countdown clones are also present.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ingrediant"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "CountDown(Clone)"));
    }
}
