/*
 * Plays the prototype scene through PlayTest's typed commands and checks that customers arrive,
 * that the question dialog works, that cups are made and delivered, and GameBehavior's judging and
 * scoring rules. Each test starts its own scene, moves time forward with "wait", clicks objects by
 * name and then reads component state through Find. Deliver is the shared step that serves a
 * customer and lets the next one arrive.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrototypeTests : PlayTest
{
    /// <summary>
    /// Looked up again on every access, so it always refers to the GameBehavior of the scene
    /// started last.
    /// </summary>
    private static GameBehavior Game => Find<GameBehavior>("GameBehavior");

    /// <summary>
    /// Indexed by (int)emotionValue, so mood 0 to 3 shows red, yellow, blue and magenta; the Mood
    /// check below depends on this order.
    /// </summary>
    private static readonly Color[] moodColours = { Color.red, Color.yellow, Color.blue, Color.magenta };

    /// <summary>
    /// Serves a cup with no ingredients. Only the second click on the cup delivers it, and 2.5
    /// seconds is enough for the next customer to reach the stand state.
    /// </summary>
    private void Deliver()
    {
        Do("click CupButton", "click CoffeeCup(Clone)", "click CoffeeCup(Clone)", "wait 2.5");
    }

    [Fact]
    public void ThreeCustomersComeInOneAtATimeUntilTheEndIsLogged()
    {
        Start("PrototypeScene");
        // A short wait so that the scene has spawned all its customers before they are counted.
        Do("wait 0.02");
        CustomerBehavior[] customers = Object.FindObjectsOfType<CustomerBehavior>();
        Assert.Equal(3, customers.Length);
        Assert.All(customers, c => Assert.StartsWith("0", c.materialDemand));
        // Each customer has exactly one of its two entry flags set.
        Assert.All(customers, c => Assert.True(c.hasEntry1 != c.hasEntry2));
        Assert.Equal(CustomerBehavior.moveStates.walkingIn, customers[0].movingState);
        // Only the first customer walks in, and the others wait in the stop state until the one
        // ahead leaves.
        Assert.Equal(CustomerBehavior.moveStates.stop, customers[1].movingState);
        Do("wait 2");
        Assert.Equal(CustomerBehavior.moveStates.stand, customers[0].movingState);
        Assert.True((customers[0].transform.position - Game.customerGenerator.customerPrefab.GetComponent<CustomerBehavior>().stopPoint.position).magnitude <= 0.1f);
        Assert.True(On("QuestionButton") && On("CupButton") && On("RemoveButton"));
        Assert.Equal(moodColours[(int)customers[0].emotionValue], Find<RawImage>("Mood").color);

        Deliver();
        Assert.Equal(CustomerBehavior.moveStates.stand, customers[1].movingState);
        Assert.Equal(CustomerBehavior.moveStates.stop, customers[2].movingState);
        Deliver();
        // The end line must not appear after two deliveries and must appear after the third, with
        // the count 3.
        Assert.DoesNotContain("游戏结束", Log);
        Deliver();
        Assert.Contains("游戏结束，顾客人数为：3", Log);
    }

    [Fact]
    public void QuestionButtonTypesTheStandingCustomersAnswer()
    {
        Start("PrototypeScene");
        Do("wait 2");
        // Read before the click. The wait allows 0.3 seconds per character, so a ten-character
        // answer gets 3 seconds to be typed out in full.
        string answer = Game.presentCB.question1Answer;
        Do("click QuestionButton");
        Assert.Equal(1, Find<RawImage>("DialogBox").color.a);
        Do("wait " + (0.3 * answer.Length));
        Assert.Equal(answer, Find<TMP_Text>("DialogText").text);
    }

    [Fact]
    public void CupIsMadeAndTheSecondClickDeliversIt()
    {
        Start("PrototypeScene");
        Do("wait 2", "click QuestionButton", "click CupButton");
        GameObject cup = GameObject.Find("CoffeeCup(Clone)");
        Assert.Same(Find<Canvas>("Canvas").transform, cup.transform.parent);
        Assert.Equal(GameObject.Find("CupPlace").transform.position, cup.transform.position);
        // The cup button is turned off while a cup exists, so only one cup can be made at a time.
        Assert.False(On("CupButton"));
        Do("click Ingredient1", "click Ingredient3", "click Ingredient3");
        AddMaterial addMaterial = Find<AddMaterial>("AddMaterial");
        // Counts clicks per ingredient, so IngredientN adds to index N-1. Ingredient1 once and
        // Ingredient3 twice give 1 at index 0 and 2 at index 2.
        Assert.Equal(new[] { 1, 0, 2, 0, 0 }, addMaterial.offermaterial);
        Do("click RemoveButton");
        Assert.Equal(string.Empty, addMaterial.productString);
        // Set directly so that the removal can be checked on a known string, where "013" becomes
        // "01" on ProductText.
        addMaterial.productString = "013";
        Do("click RemoveButton");
        Assert.Equal("01", Find<TMP_Text>("ProductText").text);

        CustomerBehavior first = Game.presentCB;
        Do("click CoffeeCup(Clone)");
        // The first click on the cup does not deliver, so the customer still stands.
        Assert.Equal(CustomerBehavior.moveStates.stand, first.movingState);
        Do("click CoffeeCup(Clone)");
        Assert.Null(GameObject.Find("CoffeeCup(Clone)"));
        Assert.Equal(CustomerBehavior.moveStates.walkingOut, first.movingState);
        Assert.False(On("QuestionButton") || On("CupButton"));
        Assert.Equal(0, Find<RawImage>("DialogBox").color.a);
        Assert.Equal(string.Empty, Find<TMP_Text>("DialogText").text);
        Assert.Equal(string.Empty, Find<TMP_Text>("ProductText").text);
        // Delivery resets the counter: buttons off, dialog hidden, texts cleared and the mood
        // gray.
        Assert.Equal(Color.gray, Find<RawImage>("Mood").color);
        float x = first.transform.position.x;
        Do("wait 0.1");
        // A customer walking out moves toward larger x.
        Assert.True(first.transform.position.x > x);
        Assert.Equal(CustomerBehavior.moveStates.walkingIn, Game.presentCB.movingState);
        Do("wait 1");
        // Compared with == instead of Assert.Null, because a destroyed engine object is still a
        // live C# reference and only the engine's overloaded equality reports it as null.
        Assert.True(first == null);
    }

    [Fact]
    public void CompareNumberStringsAndCalculateScoreRules()
    {
        Start("PrototypeScene");
        GameBehavior game = Game;
        // Resets all three flags after each case so that one result cannot carry into the next; a
        // combined result such as "PerfectGood" would show that two flags were set.
        string Judge(int[] offer, int[] demand)
        {
            game.CompareNumberStrings(offer, demand);
            string result = (game.Perfect ? "Perfect" : "") + (game.Good ? "Good" : "") + (game.Bad ? "Bad" : "");
            game.Perfect = game.Good = game.Bad = false;
            return result;
        }
        Assert.Equal("Good", Judge(new[] { 1, 0, 0, 0, 1 }, new[] { 0, 0, 0, 0, 1 }));
        Assert.Equal("Bad", Judge(new[] { 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 1 }));
        Assert.Equal("Perfect", Judge(new[] { 1, 2, 0, 1, 0 }, new[] { 1, 2, 0, 1, 0 }));
        // An extra amount in the last slot does not spoil a perfect result, while an extra in slot
        // 2 gives Bad (next case).
        Assert.Equal("Perfect", Judge(new[] { 0, 0, 0, 0, 3 }, new[] { 0, 0, 0, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 0, 1, 0, 0, 0 }, new[] { 1, 1, 0, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 0, 0, 1, 0, 0 }, new[] { 0, 0, 0, 0, 0 }));
        // Being one short in slot 0 is Good, one over in slot 0 is Bad, and missing slot 0
        // entirely is Bad.
        Assert.Equal("Good", Judge(new[] { 1, 0, 0, 0, 0 }, new[] { 2, 0, 0, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 3, 0, 0, 0, 0 }, new[] { 2, 0, 0, 0, 0 }));

        Assert.Equal(1, game.CalculateScore(true, false, false, 1));
        Assert.Equal(0.65f, game.CalculateScore(false, true, false, 2), 5);
        Assert.Equal(0.3f, game.CalculateScore(true, false, true, 6), 5);
        // The score bar shows the last computed score, 0.3 here.
        Assert.Equal(0.3f, Find<Slider>("ScoreBar").value, 5);
    }
}
