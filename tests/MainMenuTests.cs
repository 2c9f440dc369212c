/*
 * Drives the MainMenu scene with simulated taps and engine time, checking which page MenuScene
 * reports as shown and which CONTROLLER fields each tap sets. Every test starts from the state
 * that Player's constructor restores, so flags such as isFreeVersion or isWebVersion must be set
 * before the scene opens to change which controls accept taps. The helpers chain together:
 * ToTheToss goes through OpenMainMenu and quick play to the toss page, ToTheSquads continues to
 * page 4, and ToTheFacebookPage continues to page 15. The toss tests depend on the fixed random
 * seed and retry a bounded number of times.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Player
{
    /// <summary>
    /// Reads MenuModel.instance, so the scene must already be open; index i picks one of the five
    /// MenuBtns on page 1.
    /// </summary>
    private static UIButton MenuButton(int i) => MenuScene.Page<MainMenuView>(1).MenuBtns[i].GetComponent<UIButton>();

    private static void OpenMainMenu()
    {
        // With currentPageIndex set to 1 before opening, the scene starts on the main menu instead
        // of the splash page 0, and the assertion below confirms it.
        CONTROLLER.currentPageIndex = 1;
        MenuScene.Open();
        Assert.True(MenuScene.Shown(1));
    }

    [Fact]
    public void TheSplashStaysForItsSecondsThenTheMainMenuOpens()
    {
        MenuScene.Open();
        Assert.True(MenuScene.Shown(0));
        Assert.False(MenuScene.Shown(1));
        // MenuScene.Build sets introWaitSeconds to 3. The splash is still up at 2.8 s and has
        // given way to page 1 by 3.1 s.
        Engine.Run(2.8f);
        Assert.True(MenuScene.Shown(0));
        Engine.Run(0.3f);
        Assert.False(MenuScene.Shown(0));
        Assert.True(MenuScene.Shown(1));
        Assert.Equal(1, CONTROLLER.currentPageIndex);
    }

    /// <summary>
    /// Button-to-page map: 0 quick play goes to 2, 1 tournament goes to 8 (over selection, with no
    /// saved team), 2 goes to 5 (controls) and 3 goes to 6 (help).
    /// </summary>
    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 8)]
    [InlineData(2, 5)]
    [InlineData(3, 6)]
    public void EachMenuButtonOpensItsPage(int button, int page)
    {
        OpenMainMenu();
        Tap(MenuButton(button));
        Assert.True(MenuScene.Shown(page));
        Assert.False(MenuScene.Shown(1));
        // Only the tournament button sets PlayModeSelected to 1; the other three leave it at 0.
        Assert.Equal(button == 1 ? 1 : 0, CONTROLLER.PlayModeSelected);
    }

    [Fact]
    public void TournamentOpensItsHomeWhenOneIsSavedAndQuitQuits()
    {
        // With a saved myTeamIndex preference, the tournament button opens page 7 instead of the
        // over selection page 8 that the theory above reaches.
        PlayerPrefs.SetString("myTeamIndex", "2");
        OpenMainMenu();
        Tap(MenuButton(1));
        Assert.True(MenuScene.Shown(7));
        // The tournament page's third button takes the tap without setting quitRequested; only
        // main menu button 4 raises it afterwards.
        Tap(MenuScene.Page<TournamentMenuView>(7).MenuBtns[2].GetComponent<UIButton>());
        Assert.False(Engine.quitRequested);
        Tap(MenuButton(4));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void ThePaidBuildHidesTheOffersAndTheARSwitchFlipsTheMode()
    {
        OpenMainMenu();
        MainMenuView view = MenuScene.Page<MainMenuView>(1);
        // In the default build the full-version toggle, BWLink and the AR button all refuse taps
        // until view.hide(true) runs.
        Assert.False(view.FullVersion.GetComponent<UIButton>().Tap());
        Assert.False(view.BWLink.Tap());
        Assert.False(view.ARBtn.GetComponent<UIButton>().Tap());
        view.hide(true);
        Assert.Equal("OFF", view.ARTxt.Text);
        // Each AR tap flips CONTROLLER.ARModeSelected (0 to 1, then back to 0) and its label
        // between OFF and ON; no URL is opened.
        Tap(view.ARBtn.GetComponent<UIButton>());
        Assert.Equal(1, CONTROLLER.ARModeSelected);
        Assert.Equal("ON", view.ARTxt.Text);
        Tap(view.ARBtn.GetComponent<UIButton>());
        Assert.Equal(0, CONTROLLER.ARModeSelected);
        Assert.Empty(Engine.openedURLs);
    }

    [Fact]
    public void TheFreeBuildLocksTheTournamentAndOversAndOffersTheFullVersion()
    {
        // Free build with buyFullVersion: the tournament entry has an empty label and refuses
        // taps. The full-version toggle and BWLink each open one store URL; only the second URL is
        // checked in full.
        CONTROLLER.isFreeVersion = true;
        CONTROLLER.buyFullVersion = true;
        OpenMainMenu();
        MainMenuView view = MenuScene.Page<MainMenuView>(1);
        Assert.Equal("", view.MenuTxts[1].Text);
        Assert.False(MenuButton(1).Tap());
        Tap(view.FullVersion.GetComponent<UIButton>());
        Tap(view.BWLink);
        Assert.Equal(2, Engine.openedURLs.Count);
        Assert.StartsWith("https://market.android.com/details?id=", Engine.openedURLs[0]);
        Assert.Equal("https://market.android.com/details?id=com.example.bowlingapp", Engine.openedURLs[1]);
        Tap(MenuButton(0));
        QuickPlayView quick = MenuScene.Page<QuickPlayView>(2);
        // In the free build the overs right arrow refuses taps, so the overs value stays at "05".
        Assert.False(quick.RightArrowBtns[2].Tap());
        Assert.Equal("05", quick.ValueText[2].Text);
    }

    [Fact]
    public void TheWebBuildHidesQuit()
    {
        // In the web build the quit entry, button 4, refuses taps and shows an empty label.
        CONTROLLER.isWebVersion = true;
        OpenMainMenu();
        Assert.False(MenuButton(4).Tap());
        Assert.Equal("", MenuScene.Page<MainMenuView>(1).MenuTxts[4].Text);
    }

    [Fact]
    public void QuickPlayPicksTeamsSkippingEachOtherAndOversThenContinuesOnlyWithBothTeams()
    {
        OpenMainMenu();
        Tap(MenuButton(0));
        QuickPlayView view = MenuScene.Page<QuickPlayView>(2);
        // Both team slots start at SELECT and Continue stays inactive until both are picked.
        Assert.Equal("SELECT", view.ValueText[0].Text);
        Assert.Equal("SELECT", view.ValueText[1].Text);
        Assert.False(view.ContinueBtn.active);
        Tap(view.RightArrowBtns[1]);
        // Opponent right arrow from SELECT gives index 0, TEAM 01. The user's right arrow then
        // skips index 0 because the opponent holds it, landing on index 1 (TEAM 02).
        Assert.Equal("TEAM 01", view.ValueText[1].Text);
        Tap(view.RightArrowBtns[0]);
        Assert.Equal(1, CONTROLLER.myTeamIndex);
        Assert.Equal("TEAM 02", view.ValueText[0].Text);
        // The user's left arrow refuses the tap while the only lower index, 0, belongs to the
        // opponent.
        Assert.False(view.LeftArrowBtns[0].Tap());
        // The opponent's right arrow from 0 skips 1 (the user's) to reach 2, and its left arrow
        // from 2 skips 1 back to 0.
        Tap(view.RightArrowBtns[1]);
        Assert.Equal(2, CONTROLLER.opponentTeamIndex);
        Tap(view.LeftArrowBtns[1]);
        Assert.Equal(0, CONTROLLER.opponentTeamIndex);
        // Overs step by 5: from the default 05, two rights reach 15 and one left returns to 10.
        Tap(view.RightArrowBtns[2]);
        Tap(view.RightArrowBtns[2]);
        Assert.Equal("15", view.ValueText[2].Text);
        Tap(view.LeftArrowBtns[2]);
        Assert.Equal("10", view.ValueText[2].Text);
        Assert.True(view.ContinueBtn.active);
        // Back returns to page 1. Reopening quick play keeps the picked teams, so Continue accepts
        // the tap at once and opens the toss page 3.
        Tap(view.BackBtn.GetComponent<UIButton>());
        Assert.True(MenuScene.Shown(1));
        Tap(MenuButton(0));
        Tap(view.ContinueBtn.GetComponent<UIButton>());
        Assert.True(MenuScene.Shown(3));
    }

    /// <summary>
    /// Setting team indices 1 and 2 directly makes quick play's Continue usable without arrow taps.
    /// Flags read "State " plus the index and names read "TEAM " plus the index plus one.
    /// </summary>
    private static TossView ToTheToss()
    {
        OpenMainMenu();
        CONTROLLER.myTeamIndex = 1;
        CONTROLLER.opponentTeamIndex = 2;
        Tap(MenuButton(0));
        Tap(MenuScene.Page<QuickPlayView>(2).ContinueBtn.GetComponent<UIButton>());
        return MenuScene.Page<TossView>(3);
    }

    [Fact]
    public void TheTossFallsBothWaysAndTheScreenFollowsIt()
    {
        TossView toss = ToTheToss();
        QuickPlayView quick = MenuScene.Page<QuickPlayView>(2);
        bool userWon = false, opponentWon = false;
        // The toss is random. Each pass goes back to quick play (navigation 2) and continues to
        // retoss, at most 40 times, until both outcomes have been seen under the fixed seed.
        for (int i = 0; i < 40 && !(userWon && opponentWon); i++)
        {
            Assert.Equal("State 1", toss.TeamFlag[0].StateName);
            Assert.Equal("TEAM 03", toss.TeamNameTxt[1].Text);
            // On a user win, button 3 (accept the opponent's decision) refuses the tap. On an
            // opponent win, the text ends with "bat first" when meFirstBatting is 0, and the bat
            // and bowl choices 0 and 1 refuse taps.
            if (CONTROLLER.tossWonBy == 0)
            {
                userWon = true;
                Assert.StartsWith("You have Won", toss.ResultText.Text);
                Assert.False(toss.NavigationBtns[3].Tap());
            }
            else
            {
                opponentWon = true;
                Assert.StartsWith("TEAM 03 have Won", toss.ResultText.Text);
                Assert.EndsWith(CONTROLLER.meFirstBatting == 0 ? "bat first" : "bowl first", toss.ResultText.Text);
                Assert.False(toss.NavigationBtns[0].Tap());
                Assert.False(toss.NavigationBtns[1].Tap());
            }
            Tap(toss.NavigationBtns[2]);
            Assert.True(MenuScene.Shown(2));
            Tap(quick.ContinueBtn.GetComponent<UIButton>());
        }
        Assert.True(userWon && opponentWon);
    }

    /// <summary>Goes back to quick play and on to the toss until the given side wins it.</summary>
    private static void TossUntil(TossView toss, int winner)
    {
        // The limit of 40 makes a seed that never yields the wanted side fail the assertion below
        // instead of looping forever.
        for (int i = 0; i < 40 && CONTROLLER.tossWonBy != winner; i++)
        {
            Tap(toss.NavigationBtns[2]);
            Tap(MenuScene.Page<QuickPlayView>(2).ContinueBtn.GetComponent<UIButton>());
        }
        Assert.Equal(winner, CONTROLLER.tossWonBy);
    }

    [Fact]
    public void TheTossWinnerBatsOrBowlsAndTheLoserContinuesToTheSquads()
    {
        TossView toss = ToTheToss();
        TossUntil(toss, 0);
        // Button 0 (bat) sets meFirstBatting to 1 and button 1 (bowl) sets it to 0. Both open
        // squads, whose navigation 0 returns to the toss.
        Tap(toss.NavigationBtns[0]);
        Assert.Equal(1, CONTROLLER.meFirstBatting);
        Assert.True(MenuScene.Shown(4));
        Tap(MenuScene.Page<SquadView>(4).NavigationBtns[0]);
        Assert.True(MenuScene.Shown(3));
        Tap(toss.NavigationBtns[1]);
        Assert.Equal(0, CONTROLLER.meFirstBatting);
        Assert.True(MenuScene.Shown(4));
        Tap(MenuScene.Page<SquadView>(4).NavigationBtns[0]);
        TossUntil(toss, 1);
        int choice = CONTROLLER.meFirstBatting;
        // After the opponent wins, button 3 keeps the choice the toss made and goes straight to
        // squads.
        Tap(toss.NavigationBtns[3]);
        Assert.Equal(choice, CONTROLLER.meFirstBatting);
        Assert.True(MenuScene.Shown(4));
    }

    private static SquadView ToTheSquads()
    {
        TossView toss = ToTheToss();
        // Uses button 0 (bat) when the user won and button 3 when the opponent won, since those
        // are the buttons that accept a tap in each case.
        Tap(toss.NavigationBtns[CONTROLLER.tossWonBy == 0 ? 0 : 3]);
        return MenuScene.Page<SquadView>(4);
    }

    [Fact]
    public void TheSquadsShowBothTeamsWithTheirTagsAndContinueStartsTheMatch()
    {
        // On WindowsPlayer, squads Continue loads Ground directly with postToFB false. Without
        // this platform setting, the same tap opens the Facebook page 15, as ToTheFacebookPage
        // expects.
        Application.platform = RuntimePlatform.WindowsPlayer;
        SquadView squad = ToTheSquads();
        Assert.Equal("TEAM 02", squad.TeamNameTxt[0].Text);
        Assert.Equal("State 2", squad.TeamFlag[1].StateName);
        // The user team is index 1, with captain at player 4 and keeper at player 7. The AI team
        // is index 2, with captain at 7 and keeper at 6. Names combine the team abbreviation with
        // the player number.
        Assert.Equal("T02 Player04 (C)", squad.UserTeamPlayers[3].Text);
        Assert.Equal("T02 Player07 (WK)", squad.UserTeamPlayers[6].Text);
        Assert.Equal("T03 Player07 (C)", squad.AITeamPlayers[6].Text);
        Assert.Equal("T03 Player06 (WK)", squad.AITeamPlayers[5].Text);
        Tap(squad.NavigationBtns[1]);
        Assert.Equal(5, CONTROLLER.totalOvers);
        // The Ground level must load within one second of engine time after the tap.
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Ground", 1));
        Assert.False(CONTROLLER.postToFB);
    }

    private static FBView ToTheFacebookPage()
    {
        SquadView squad = ToTheSquads();
        Tap(squad.NavigationBtns[1]);
        Assert.True(MenuScene.Shown(15));
        return MenuScene.Page<FBView>(15);
    }

    private static UIButton FBButton(FBView view, int i) => view.NavigationBtns[i].GetComponent<UIButton>();

    [Fact]
    public void OnAndroidTheFacebookPageComesFirstAndOfflineStartsTheMatch()
    {
        FBView fb = ToTheFacebookPage();
        // With no session, logout (button 2) refuses taps. Back returns to squads, and offline
        // (button 1) loads Ground.
        Assert.StartsWith("Do you want to connect to", fb.FBText.Text);
        Assert.False(FBButton(fb, 2).Tap());
        Tap(fb.backBtn.GetComponent<UIButton>());
        Assert.True(MenuScene.Shown(4));
        Tap(MenuScene.Page<SquadView>(4).NavigationBtns[1]);
        Tap(FBButton(fb, 1));
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Ground", 1));
    }

    [Fact]
    public void OnlineWithoutANetworkShowsThePopUpWhichOkHides()
    {
        FBView fb = ToTheFacebookPage();
        PopUpView popup = PopUpView.instance;
        // With the default reachability, tapping online moves the pop-up from HIDEPOS to SHOWPOS
        // with the no-connection message and sends no Facebook request; OK moves it back.
        Assert.Equal(CONTROLLER.HIDEPOS, popup.transform.localPosition);
        Tap(FBButton(fb, 0));
        Assert.Equal(CONTROLLER.SHOWPOS, popup.transform.localPosition);
        Assert.Equal("No Internet Connection\nFound", popup.AlertText.Text);
        Assert.Empty(FacebookAndroid.requests);
        Tap(popup.NavigationBtns[0].GetComponent<UIButton>());
        Assert.Equal(CONTROLLER.HIDEPOS, popup.transform.localPosition);
    }

    [Fact]
    public void AFailedLogInShowsItsErrorAndASuccessfulOneStartsTheMatchPostingScores()
    {
        // With LAN reachability the login is attempted, and the pop-up shows the
        // could-not-be-reached error. Raising login success afterwards sets postToFB and starts
        // the match.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        FBView fb = ToTheFacebookPage();
        Assert.False(FBButton(fb, 2).Tap());
        Tap(FBButton(fb, 0));
        Assert.Equal(CONTROLLER.SHOWPOS, PopUpView.instance.transform.localPosition);
        Assert.Equal("Facebook could not be reached.", PopUpView.instance.AlertText.Text);
        Assert.False(CONTROLLER.postToFB);
        FacebookAndroidManager.RaiseLoginDidSucceed();
        Assert.True(CONTROLLER.postToFB);
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Ground", 1));
    }

    [Fact]
    public void WithASessionLogOutIsOfferedAndHidesItself()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Raising login success before the page opens leaves a valid session, so logout accepts
        // the tap. It then hides itself, sets its label to a single space and ends the session.
        FacebookAndroidManager.RaiseLoginDidSucceed();
        FBView fb = ToTheFacebookPage();
        Tap(FBButton(fb, 2));
        Assert.True(FBButton(fb, 2).IsHidden());
        Assert.Equal(" ", fb.NavigationTexts[2].Text);
        Assert.False(FacebookAndroid.isSessionValid());
    }

    [Theory]
    [InlineData(2, 5)]
    [InlineData(3, 6)]
    public void HelpAndControlsGoBackToTheMainMenu(int button, int page)
    {
        OpenMainMenu();
        Tap(MenuButton(button));
        // Page 5 takes the ControlView back button and page 6 the HelpView one; each returns to
        // page 1 and hides its own page.
        UIButton back = page == 5 ? MenuScene.Page<ControlView>(5).BackBtn : MenuScene.Page<HelpView>(6).BackBtn;
        Tap(back);
        Assert.True(MenuScene.Shown(1));
        Assert.False(MenuScene.Shown(page));
    }
}
