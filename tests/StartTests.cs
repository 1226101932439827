/*
 * Plays the title and game scenes through typed commands and checks the opening flow from the
 * start panel through the tips to the main panel, the title scene's moving title, volume slider
 * and story, scene loading by index both at once and asynchronously, and how UIManager stacks
 * panels. Tests read panel state through CanvasGroup alpha and blocksRaycasts, and read audio
 * through the lines written to the log.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : PlayTest
{
    [Fact]
    public void StartPanelLeadsThroughTipsToMainPanelAndFirstCustomer()
    {
        Start("GameScene");
        Do("wait 0.7");
        Assert.Equal(1, Find<CanvasGroup>("StartPanel").alpha);
        Do("click OpenShopButton");
        Assert.Equal(0, Find<CanvasGroup>("StartPanel").alpha);
        Assert.Equal(1, Find<CanvasGroup>("TipPanel").alpha);
        // The waits bracket the moment the tips end: no game music 2.9 seconds after the click,
        // but by 3.1 seconds the music is playing and the first customer is in the first state.
        Do("wait 2.9");
        Assert.DoesNotContain("GameMusic", Log);
        Do("wait 0.2");
        Assert.Contains("FMOD: play event:/BackGroundMusic/GameMusic", Log);
        Assert.False(Find<CanvasGroup>("TipPanel").blocksRaycasts);
        Assert.Equal(CustomerController.moveStates.first, CustomerController.Instance.movingState);
        // By 3.6 seconds the tip panel has faded out, the main panel is visible and the customer
        // is walking in.
        Do("wait 0.5");
        Assert.Equal(0, Find<CanvasGroup>("TipPanel").alpha);
        Assert.Equal(1, Find<CanvasGroup>("MainPanel").alpha);
        Assert.Equal(CustomerController.moveStates.walkingIn, CustomerController.Instance.movingState);
    }

    [Fact]
    public void TitleMovesAndWrapsStartButtonLeadsThroughStoryToGameAndMusicFollowsVolume()
    {
        Start("StartScene");
        Do("slide VolumeSlider 0.3");
        // The title music starts at 0.5, and the slider then sets both the music source and the
        // sound source to 0.3.
        Assert.Contains("AudioSource BackgroundMusic: play TitleMusic looped at volume 0.5", Log);
        Assert.Equal(0.3f, AudioManager.Instance.bgSource.volume);
        Assert.Equal(0.3f, AudioManager.Instance.soundSource.volume);
        Transform title = GameObject.Find("Title").transform;
        Do("wait 1");
        Assert.Equal(-190, title.position.x, 0);
        // After 40.1 seconds in all, the title has moved left of its position at one second.
        Do("wait 39.1");
        Assert.True(title.position.x < -190);

        Do("click StartButton");
        // Exactly one one-shot sound is logged, the button click, and it plays at the new volume.
        Assert.Single(Log.Split('\n'), line => line.Contains("play once"));
        Assert.Contains("AudioSource Sounds: play once ButtonClick at volume 0.3", Log);
        Assert.NotNull(GameObject.Find("Story"));
        // The story lasts between 5.9 and 6.1 seconds before the game scene with OpenShopButton
        // replaces it.
        Do("wait 5.9");
        Assert.Null(GameObject.Find("OpenShopButton"));
        Do("wait 0.2");
        Assert.Null(GameObject.Find("Story"));
        Assert.NotNull(GameObject.Find("OpenShopButton"));
    }

    [Fact]
    public void LoadSceneManagerLoadsByIndexAndAsyncWaitsForActivation()
    {
        Start("GameScene");
        LoadSceneManager.Instance.LoadScene(1, LoadSceneMode.Single);
        Do("wait 0.02");
        Assert.NotNull(GameObject.Find("Story"));

        Start("GameScene");
        var progress = new List<float>();
        AsyncOperation done = null;
        // Activation is held back: progress rises strictly, is reported more than twice and ends
        // at 1, but Title only appears after allowSceneActivation is set. Single mode then removes
        // GameScene's OpenShopButton.
        LoadSceneManager.Instance.LoadSceneAsync(0, progress.Add, operation => done = operation, false);
        Do("wait 1");
        Assert.NotNull(done);
        Assert.Equal(1, progress[^1]);
        Assert.True(progress.Count > 2);
        for (int i = 1; i < progress.Count; i++)
        {
            Assert.True(progress[i] > progress[i - 1]);
        }
        Assert.Null(GameObject.Find("Title"));
        done.allowSceneActivation = true;
        Do("wait 0.02");
        Assert.NotNull(GameObject.Find("Title"));
        Assert.Null(GameObject.Find("OpenShopButton"));

        Start("GameScene");
        // With the default arguments, the loaded scene activates on its own.
        LoadSceneManager.Instance.LoadSceneAsync(1);
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Story"));
    }

    [Fact]
    public void UIManagerStacksPanels()
    {
        Start("GameScene");
        Do("wait 1");
        UIManager ui = UIManager.Instance;
        CanvasGroup start = Find<CanvasGroup>("StartPanel");
        CanvasGroup tip = Find<CanvasGroup>("TipPanel");
        CanvasGroup main = Find<CanvasGroup>("MainPanel");

        // Pushing the tip panel stops the start panel from taking clicks, and popping it restores
        // them. Further pops on the emptied stack leave it empty.
        ui.PushStack(PanelType.tipGame);
        Assert.False(start.blocksRaycasts);
        Assert.Equal(1, tip.alpha);
        ui.PopPanel();
        Assert.False(tip.blocksRaycasts);
        Assert.True(start.blocksRaycasts);
        ui.PopPanel();
        ui.PopPanel();
        Assert.Empty(ui.panelStack);

        ui.PushStack(PanelType.startGame);
        ui.PushStack(PanelType.tipGame);
        ui.PushStack(PanelType.mainGame);
        Do("wait 1");
        // Finding a panel that is already on the stack pops the panels above it, so the tip and
        // main panels are hidden and the start panel is left on its own on top.
        ui.FindPanel(PanelType.startGame);
        Assert.Same(StartGamePanel.Instance, ui.panelStack.Peek());
        Assert.Single(ui.panelStack);
        Assert.Equal(0, tip.alpha);
        Assert.Equal(0, main.alpha);
        Assert.False(tip.blocksRaycasts || main.blocksRaycasts);
        Assert.True(start.blocksRaycasts);
        // A panel that is not on the stack is pushed on top, which turns off the start panel's
        // raycasts.
        ui.FindPanel(PanelType.winGame);
        Assert.Same(WinGamePanel.Instance, ui.panelStack.Peek());
        Assert.False(start.blocksRaycasts);
        ui.PushStack(PanelType.endGame);
        ui.FindPanel(PanelType.startGame);
        Assert.False(Find<CanvasGroup>("WinPanel").blocksRaycasts || Find<CanvasGroup>("EndPanel").blocksRaycasts);
    }
}
