/*
 * Plays to the first ball with MatchTest's helpers, pauses with Escape and checks that each pause
 * menu entry shows its view and returns to play. It also checks the Facebook auto-post checkbox,
 * which is only usable when postToFB is set before the scene opens.
 */
using UnityEngine;
using Xunit;

public class PauseTests : MatchTest
{
    private static GamePauseView Pause() => View<GamePauseView>("09_GamePause");
    private static UIButton Menu(int i) => Pause().NavigationBtns[i].GetComponent<UIButton>();

    /// <summary>
    /// Pausing must show the pause view, set GameModel.isGamePaused and stop time with timeScale 0.
    /// </summary>
    private static void Escape()
    {
        Key(KeyCode.Escape);
        Assert.True(Shown("09_GamePause"));
        Assert.True(GameModel.isGamePaused);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndEachMenuEntryLeadsBackToPlay()
    {
        ToFirstBall();
        Ball(2);
        Escape();
        // After one legal 2-run ball the score reads 2/0 after 0.1 of the 5 overs.
        Assert.Equal("2/0 in Overs 0.1(5)", Pause().ScoreTxt.Text);
        Assert.False(Shown("03_ScoreCard"));
        // Resume restores timeScale 1 and brings back the running score card that the pause hid.
        Tap(Menu(0));
        Assert.False(Shown("09_GamePause"));
        Assert.False(GameModel.isGamePaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("03_ScoreCard"));

        Escape();
        // Entries 1, 2 and 3 open the batting card, bowling card and controls; each view's
        // Continue ends the pause.
        Tap(Menu(1));
        Assert.True(Shown("01_BattingScoreCard"));
        Tap(View<BattingScoreCardView>("01_BattingScoreCard").ContinueBtn);
        Assert.False(GameModel.isGamePaused);

        Escape();
        Tap(Menu(2));
        Assert.True(Shown("02_BowlingScoreCard"));
        Tap(View<BowlingScoreCardView>("02_BowlingScoreCard").ContinueBtn);
        Assert.False(GameModel.isGamePaused);

        Escape();
        Tap(Menu(3));
        Assert.True(Shown("11_GameControl"));
        Tap(View<GameControlView>("11_GameControl").ContinueBtn);
        Assert.False(Shown("11_GameControl"));
        Assert.False(GameModel.isGamePaused);

        Escape();
        // Keeps the quitted model so a Facebook graph reply arriving after the quit can be shown
        // not to set its username.
        GameModel quitted = Model;
        // Quit sets currentPageIndex to 1, so the menu reopens on the main page rather than the
        // splash.
        Tap(Menu(4));
        Assert.Equal(1, CONTROLLER.currentPageIndex);
        Assert.False(Shown("09_GamePause"));
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 1));
        FacebookAndroidManager.RaiseGraphRequestDidSucceed(new System.Collections.Hashtable { { "name", "Sam" } });
        Assert.Null(Private(quitted, "username"));
    }

    [Fact]
    public void TheFacebookBoxTurnsAutoPostingOffAndOn()
    {
        // With postToFB set, the box has its label, and each tap flips postToFB and the box state
        // between Disabled and Enabled.
        CONTROLLER.postToFB = true;
        ToFirstBall();
        Escape();
        Assert.Equal("Enable Facebook auto updates", Pause().CheckBoxText.Text);
        Tap(Pause().CheckBox);
        Assert.False(CONTROLLER.postToFB);
        Assert.Equal("Disabled", Pause().CheckBox.StateName);
        Tap(Pause().CheckBox);
        Assert.True(CONTROLLER.postToFB);
        Assert.Equal("Enabled", Pause().CheckBox.StateName);
    }

    [Fact]
    public void WithoutALogInTheFacebookBoxIsAbsent()
    {
        // Without postToFB the label is empty and the box refuses taps.
        ToFirstBall();
        Escape();
        Assert.Equal("", Pause().CheckBoxText.Text);
        Assert.False(Pause().CheckBox.Tap());
    }
}
