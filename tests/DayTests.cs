/*
 * Plays a shop day through the PlayTest helpers and checks the customer queue, the typed dialogue,
 * cup making, scoring, the clock, the end panels and tips. Most tests begin with OpenShop and then
 * drive play with Do command strings such as "click X", "hover X" and "wait seconds", or with
 * Serve. They read results from the singletons GameController, CustomerController, Material,
 * CoffeCup and Timer, from objects found by name and from Log lines. Two rule tests work without
 * play: one calls CompareNumber on a table of cases, and the other builds many random Characters
 * and checks the rules each one must keep.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayTests : PlayTest
{
    private static CustomerController Customers => CustomerController.Instance;

    private static GameController Game => GameController.Instance;

    /// <summary>
    /// Returns the sprite a character should show: the row is customerType, moved up by 3 when sex
    /// is false, so type 1 with sex false uses row 4; happy and second then choose one of that
    /// row's four images.
    /// </summary>
    private static Sprite Face(Character character, bool happy, bool second)
    {
        CharacterItem item = Customers.AllCharacterImage[character.customerType + (character.sex ? 0 : 3)];
        return happy ? (second ? item.HappyImage2 : item.HappyImage1) : (second ? item.SadImage2 : item.SadImage1);
    }

    [Fact]
    public void CustomersWalkInWithTheirMoodAndTakeTurnsUntilTheLastIsServed()
    {
        OpenShop();
        // A limit of two customers makes the second Serve end the day, which the last asserts rely
        // on.
        Game.customerMaxNumber = 2;
        Character first = Customers.nowCharacter;
        GameObject firstImage = Customers.nowGameObject;
        Assert.Equal(CustomerController.moveStates.stand, Customers.movingState);
        Assert.True(Vector3.Distance(firstImage.transform.localPosition, Customers.WalkCenter) <= 0.1f);
        Assert.Equal(Face(first, false, Customers.type), firstImage.GetComponent<Image>().sprite);
        Image mood = Find<Image>("MoodMark");
        Assert.Equal(Customers.emotionPicture[(int)first.emotionValue], mood.sprite);
        Assert.Equal(1, mood.color.a);
        Assert.True(On("QuestionButton") && On("CupButton") && On("Pot") && On("Trash"));

        Serve();
        Assert.NotSame(first, Customers.nowCharacter);
        // The first customer's image object is reused for the next one and parked at WalkFirst, so
        // its identity and position are checked rather than a new object.
        Assert.Same(firstImage, Customers.NextGameObject);
        Assert.Equal(Customers.WalkFirst, firstImage.transform.localPosition);
        Assert.Equal(CustomerController.moveStates.stand, Customers.movingState);
        Assert.True(On("CupButton"));

        Serve();
        Assert.Equal(2, Game.customerNowNumber);
        Assert.Equal(CustomerController.moveStates.first, Customers.movingState);
        Assert.Same(WinGamePanel.Instance, UIManager.Instance.panelStack.Peek());
    }

    [Fact]
    public void AskingTypesTheRequestFromTheEntriesBanksLetterByLetter()
    {
        OpenShop();
        // Fixing hasEntry to entries 0 and 3 before SetAnswer makes the answer come from banks 1
        // and 4, giving exactly two comma-separated parts, as checked at the end.
        Customers.nowCharacter.hasEntry = new[] { true, false, false, true, false, false };
        Customers.SetAnswer();
        string answer = Customers.Answer;
        TMP_Text dialog = Find<TMP_Text>("DialogText");

        Do("click QuestionButton");
        Assert.Equal(answer.Substring(0, 1), dialog.text);
        Assert.False(On("QuestionButton") || On("CupButton") || On("Trash"));
        // Letters appear one per 0.3 seconds, the first at once on the click; the wait of 0.3 ×
        // length leaves spare time, for example 3 s for a 10-letter answer.
        Do("wait 0.3");
        Assert.Equal(answer.Substring(0, 2), dialog.text);
        Do("wait " + (0.3 * answer.Length));
        Assert.Equal(answer, dialog.text);
        // Each typed letter logs the dialog sound once, so that line's count equals the answer's
        // length.
        Assert.Equal(answer.Length, Log.Split('\n').Count(line => line == "FMOD: play event:/FX/Dialog"));
        Assert.True(On("CupButton") && On("Trash"));
        Assert.False(On("QuestionButton"));
        string[] parts = answer.Split(',');
        Assert.Equal(2, parts.Length);
        Assert.Contains(parts, Customers.questionAnswer.entry1Answerbank.Contains);
        Assert.Contains(parts, Customers.questionAnswer.entry4Answerbank.Contains);
    }

    [Fact]
    public void MakingACupStacksLayersSugarCoffeeAndLabel()
    {
        OpenShop();
        Material material = Material.Instance;
        Do("click Ingredient1", "click Pot");
        // Without a cup, ingredients and the pot change nothing.
        Assert.Equal(new int[5], material.offermaterial);
        Assert.Null(GameObject.Find("Cup"));

        Do("click CupButton");
        Assert.NotNull(GameObject.Find("Cup"));
        Assert.False(On("CupButton"));
        Do("click Ingredient1", "click Ingredient5", "click Ingredient2", "click Ingredient5");
        // Layers stack 15 units apart from Layer1; sugar clicked twice counts once and sits one
        // step above the top layer, so with two layers it is at bottom + 30.
        float bottom = GameObject.Find("Layer1").transform.localPosition.y;
        Assert.Equal(bottom + 15, GameObject.Find("Layer2").transform.localPosition.y);
        Assert.Equal(bottom + 30, GameObject.Find("Sugar").transform.localPosition.y);
        Assert.Equal(CoffeCup.Instance.MaterialColor[1], Find<Image>("Layer2").color);
        Assert.Equal(new[] { 1, 1, 0, 0, 1 }, material.offermaterial);
        Do("click Ingredient3", "click Ingredient4", "click Ingredient4", "click Ingredient4");
        // Three clicks on Ingredient4 count only 2 in offermaterial, while each click still adds a
        // layer up to Layer5.
        Assert.Equal(new[] { 1, 1, 1, 2, 1 }, material.offermaterial);
        Assert.NotNull(GameObject.Find("Layer5"));

        // A label is added only once coffee is poured; after pouring, ingredients are locked, and
        // a second pour or a pour onto a labelled cup only logs a message, so the pour sound
        // appears once.
        Do("click Cup");
        Assert.Null(GameObject.Find("Label"));
        Do("click Pot");
        Assert.NotNull(GameObject.Find("CoffeeMark"));
        Assert.False(On("Ingredient1") || On("Ingredient5"));
        Do("click Pot");
        Assert.Contains("咖啡倒满了", Log);
        Do("click Cup");
        Assert.NotNull(GameObject.Find("Label"));
        Do("click Pot");
        Assert.Contains("已经贴上贴纸了", Log);
        Assert.Single(Log.Split('\n'), line => line == "FMOD: play event:/ObjectsSound/PourCoffeIntoCup");
        Do("click Cup");
        Assert.Null(GameObject.Find("Cup"));
        Assert.Equal(CustomerController.moveStates.walkingOut, Customers.movingState);
    }

    [Fact]
    public void ServingScoresEachOrderAndAveragesTheScore()
    {
        OpenShop();
        Character served = Customers.nowCharacter;
        // Demand 1,0,1,0,0 matches a cup of Ingredient1 and Ingredient3 exactly, so this serve is
        // Perfect and scores 1, shown as 100%.
        served.materialDemand = new[] { 1, 0, 1, 0, 0 };
        Do("click CupButton", "click Ingredient1", "click Ingredient3", "click Pot", "click Cup", "click Cup");
        Assert.Contains("FMOD: play event:/FX/Perfect", Log);
        Assert.Equal(1, Game.TotalScore);
        Assert.Equal(1, Game.PerfectNum);
        Assert.Equal(1, Find<Slider>("ScoreBar").value);
        Assert.Equal("100%", Find<TMP_Text>("ScoreText").text);
        Assert.Equal(Face(served, true, Customers.type), Customers.nowGameObject.GetComponent<Image>().sprite);
        Assert.Equal(string.Empty, Find<TMP_Text>("DialogText").text);
        Assert.Equal(0, Find<Image>("DialogBox").color.a);
        Assert.Equal(0, Find<Image>("MoodMark").color.a);
        Assert.Null(GameObject.Find("Cup"));
        Assert.Equal(new int[5], Material.Instance.offermaterial);
        Assert.Equal(CustomerController.moveStates.walkingOut, Customers.movingState);

        // The wait lets the next customer arrive before its demand is overwritten.
        Do("wait 5");
        Customers.nowCharacter.materialDemand = new[] { 2, 0, 0, 0, 0 };
        Serve(1);
        Assert.Contains("FMOD: play event:/FX/Good", Log);
        // As a mean over serves, 65% after a Perfect of 1 means the Good counts 0.3; then 27%
        // after three serves, (1 + 0.3 − 0.5) / 3 rounded, and 20% after four, 0.8 / 4, fit a Bad
        // of −0.5 and a last serve of 0.
        Assert.Equal("65%", Find<TMP_Text>("ScoreText").text);
        Customers.nowCharacter.materialDemand = new[] { 0, 0, 0, 0, 0 };
        Serve(2);
        Assert.Contains("FMOD: play event:/FX/Wrong", Log);
        Assert.Equal(1, Game.BadNum);
        Assert.Equal("27%", Find<TMP_Text>("ScoreText").text);
        Serve();
        Assert.Equal("20%", Find<TMP_Text>("ScoreText").text);
        Assert.Equal(0.2f, Find<Slider>("ScoreBar").value, 3);
        Assert.Equal(1, Game.PerfectNum);
    }

    [Fact]
    public void CompareNumberRules()
    {
        Start("GameScene");
        // Judge runs one comparison and then clears all four flags, so each case starts from false
        // and the result names every flag that case set.
        string Judge(int[] offer, int[] demand)
        {
            Customers.CompareNumber(offer, demand);
            string result = string.Join("", new[] { Customers.Perfect ? "Perfect" : "", Customers.Good ? "Good" : "", Customers.Bad ? "Bad" : "", Customers.Normal ? "Normal" : "" });
            Customers.Perfect = Customers.Good = Customers.Bad = Customers.Normal = false;
            return result;
        }
        Assert.Equal("Normal", Judge(new[] { 0, 0, 0, 0, 0 }, new[] { 1, 0, 0, 0, 0 }));
        Assert.Equal("Perfect", Judge(new[] { 0, 0, 0, 0, 1 }, new[] { 0, 0, 0, 0, 1 }));
        Assert.Equal("Bad", Judge(new[] { 1, 0, 0, 0, 1 }, new[] { 1, 0, 0, 0, 1 }));
        Assert.Equal("Bad", Judge(new[] { 1, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 1 }));
        Assert.Equal("Perfect", Judge(new[] { 2, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 0 }));
        Assert.Equal("Perfect", Judge(new[] { 1, 0, 0, 0, 1 }, new[] { 1, 0, 0, 0, 0 }));
        Assert.Equal("Good", Judge(new[] { 1, 0, 0, 0, 0 }, new[] { 2, 0, 0, 0, 0 }));
        Assert.Equal("Good", Judge(new[] { 0, 0, 1, 0, 0 }, new[] { 0, 1, 1, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 0, 0, 0, 1, 0 }, new[] { 0, 0, 0, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 3, 0, 0, 0, 0 }, new[] { 2, 0, 0, 0, 0 }));
        Assert.Equal("Bad", Judge(new[] { 1, 2, 0, 0, 0 }, new[] { 1, 1, 0, 0, 0 }));
    }

    [Fact]
    public void CharactersFollowTheirTypeRules()
    {
        // Many random characters make it likely that every type and entry mix comes up at least
        // once.
        for (int i = 0; i < 300; i++)
        {
            var c = new Character();
            Assert.False(c.hasEntry[0] && c.hasEntry[1]);
            if (c.customerType != 0)
            {
                Assert.True(c.hasEntry[0] || c.hasEntry[1]);
            }
            else
            {
                Assert.False(c.hasEntry[5] || c.hasEntry[4]);
            }
            if (c.customerType == 2)
            {
                Assert.False(c.hasEntry[2] || c.hasEntry[4]);
            }
            // Mood follows entries in order: entry 5 gives happy, otherwise entry 0 gives worst,
            // otherwise low.
            Assert.Equal(c.hasEntry[5] ? emotionValues.happy : c.hasEntry[0] ? emotionValues.worst : emotionValues.low, c.emotionValue);
            // Demand index 0 is 2 for entry 2, else 1 for entry 1, else 0, and indexes 1 to 4
            // follow entries 0, 3, 4 and 5; for example, entries 1 and 3 give {1, 0, 1, 0, 0}.
            int[] expected =
            {
                c.hasEntry[2] ? 2 : c.hasEntry[1] ? 1 : 0,
                c.hasEntry[0] ? 1 : 0,
                c.hasEntry[3] ? 1 : 0,
                c.hasEntry[4] ? 1 : 0,
                c.hasEntry[5] ? 1 : 0,
            };
            Assert.Equal(expected, c.materialDemand);
        }
    }

    [Fact]
    public void TrashEmptiesTheCupBeforeTheLabelAndPutsItAwayAfter()
    {
        OpenShop();
        // Before the label, Trash empties the cup but keeps it: layers, sugar and the coffee mark
        // go, the counts reset, and the next layer starts again at Base.
        Do("click CupButton", "click Ingredient1", "click Ingredient5", "click Pot", "click Trash");
        Assert.NotNull(GameObject.Find("Cup"));
        Assert.Null(GameObject.Find("Layer1"));
        Assert.Null(GameObject.Find("Sugar"));
        Assert.Null(GameObject.Find("CoffeeMark"));
        Assert.Equal(new int[5], Material.Instance.offermaterial);
        Assert.True(On("Ingredient1"));
        Assert.False(On("CupButton"));
        Do("click Ingredient2");
        Assert.Equal(1, Material.Instance.offermaterial[1]);
        Assert.Equal(CoffeCup.Instance.Base, GameObject.Find("Layer1").transform.localPosition);

        // After the label, Trash removes the cup itself, hides the label and gives the cup button
        // back; ingredients then do nothing until a new cup is made, and the customer keeps
        // standing.
        Do("click Pot", "click Cup", "click Trash");
        Assert.Null(GameObject.Find("Cup"));
        Assert.False(CoffeCup.Instance.Label.activeSelf);
        Assert.True(On("CupButton"));
        Assert.Equal(new int[5], Material.Instance.offermaterial);
        Do("click Ingredient1");
        Assert.Equal(new int[5], Material.Instance.offermaterial);
        Assert.Equal(CustomerController.moveStates.stand, Customers.movingState);
    }

    [Fact]
    public void ClockRunsFromNoonAndEndsTheDayAtSix()
    {
        OpenShop();
        TMP_Text clock = Find<TMP_Text>("Clock");
        Assert.Equal("12:00", clock.text);
        // The waits subtract currentTime because opening the shop already used some time; the
        // readings fit one game minute per second, shown rounded down to ten minutes: 75 s is
        // 13:15, shown as 13:10, and 359.5 s is shown as 17:50.
        Do("wait " + (75 - Timer.Instance.currentTime));
        Assert.Equal("13:10", clock.text);
        Do("wait " + (359.5f - Timer.Instance.currentTime));
        Assert.Equal("17:50", clock.text);
        Assert.DoesNotContain("时间到了", Log);
        Do("wait 1");
        Assert.Contains("时间到了", Log);
        Assert.Same(WinGamePanel.Instance, UIManager.Instance.panelStack.Peek());
        float stopped = Timer.Instance.currentTime;
        // Once the day has ended, a further wait leaves the timer where it stopped.
        Do("wait 1");
        Assert.Equal(stopped, Timer.Instance.currentTime);
    }

    [Fact]
    public void WinPanelShowsTheDayOverThePausedMainPanel()
    {
        OpenShop();
        // With one customer allowed, a single Serve ends the day; the one-second wait that follows
        // lets the win panel reach full alpha.
        Game.customerMaxNumber = 1;
        Customers.nowCharacter.materialDemand = new[] { 1, 0, 0, 0, 0 };
        Serve(1);
        Do("wait 1");
        Assert.Equal(1, Find<CanvasGroup>("WinPanel").alpha);
        Assert.Equal("得分：1", Find<TMP_Text>("WinScore").text);
        Assert.Equal("通关时间：0:00", Find<TMP_Text>("WinTime").text);
        Assert.Equal("招待客人数量：1", Find<TMP_Text>("WinServed").text);
        Assert.Equal("完美接待客人数量：1", Find<TMP_Text>("WinPerfect").text);
        Assert.Equal("错误数量：0", Find<TMP_Text>("WinMistakes").text);
        // The win panel sits over the main panel, which blocks clicks, so the tips button is not
        // reached; Do returns the reply text that is checked here.
        Assert.Contains("MainPanel lets no click through", Do("click TipsButton"));
        string time = Find<TMP_Text>("Clock").text;
        float stopped = Timer.Instance.currentTime;
        Do("wait 2");
        Assert.Equal(stopped, Timer.Instance.currentTime);
        Assert.Equal(time, Find<TMP_Text>("Clock").text);
    }

    [Fact]
    public void QuitShowsTheEndAndNewGamePlaysASecondDay()
    {
        OpenShop();
        Game.customerMaxNumber = 1;
        Serve();
        UIManager firstDay = UIManager.Instance;
        // New game returns to the title and drops the day's UIManager; the waits that follow cover
        // the steps until the shop is open again with a new UIManager.
        Do("wait 1", "click NewGameButton");
        Assert.NotNull(GameObject.Find("Title"));
        Assert.Null(UIManager.Instance);
        Do("click StartButton", "wait 6.1", "wait 1", "click OpenShopButton", "wait 6");
        Assert.NotSame(firstDay, UIManager.Instance);
        Assert.Equal(CustomerController.moveStates.stand, Customers.movingState);
        Game.customerMaxNumber = 1;
        Serve();

        Do("wait 1", "click QuitButton");
        Assert.Equal(1, Find<CanvasGroup>("EndPanel").alpha);
        CanvasGroup endImage = Find<CanvasGroup>("EndImage");
        // From the quit click, the end image is still clear at 2.9 s, about half faded in at 4 s
        // and full at 7.9 s, and the quit comes only after 8 s.
        Do("wait 2.9");
        Assert.Equal(0, endImage.alpha);
        Do("wait 1.1");
        Assert.InRange(endImage.alpha, 0.4f, 0.6f);
        Do("wait 3.9");
        Assert.False(shell.Quit);
        Assert.Equal(1, endImage.alpha);
        Do("wait 0.2");
        Assert.True(shell.Quit);
    }

    [Fact]
    public void TipsShowOnHoverAndTheTipsButtonTurnsThemOffAndOn()
    {
        OpenShop();
        Do("hover Pot");
        Assert.NotNull(GameObject.Find("PotTip"));
        Do("leave Pot");
        Assert.Null(GameObject.Find("PotTip"));
        // The tips button toggles: after the first click its text changes, hovering reports off
        // and shows no tip, and a second click brings tips back.
        Do("click TipsButton");
        Assert.Equal("显示提示", Find<TMP_Text>("TipsButton").text);
        Assert.Contains("off", Do("hover Trash"));
        Assert.Null(GameObject.Find("TrashTip"));
        Do("click TipsButton");
        Assert.Equal("清除提示", Find<TMP_Text>("TipsButton").text);
        Do("hover Trash");
        Assert.NotNull(GameObject.Find("TrashTip"));
    }

    [Fact]
    public void CustomersSayTheLastLineOfTheirAnswerBanks()
    {
        OpenShop();
        var said = new HashSet<string>();
        // Ten served customers give random answers, and the parts they say are collected so the
        // test can check that each bank's last line can be picked.
        for (int i = 0; i < 10; i++)
        {
            said.UnionWith(Customers.Answer.Split(','));
            Serve();
        }
        questionAnswer banks = Customers.questionAnswer;
        var lastLines = new[] { banks.entry1Answerbank, banks.entry2Answerbank, banks.entry3Answerbank, banks.entry4Answerbank, banks.entry5Answerbank }.Select(bank => bank[^1]);
        Assert.Contains(lastLines, said.Contains);
    }
}
