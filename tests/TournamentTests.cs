/*
 * Tests the tournament menu flow, with the menu pages numbered 1 main menu, 3 toss, 7 tournament
 * menu, 8 overs, 9 country, 10 group, 11 quarter-final, 12 semi-final and 13 final. A saved
 * tournament lives in PlayerPrefs; SaveStage writes those keys so a test can start at any stage.
 * Each test opens the main menu and goes into the tournament through OpenTournament.
 */
using UnityEngine;
using Xunit;

public class TournamentTests : Player
{
    private static UIButton Button(GameObject go) => go.GetComponent<UIButton>();

    private static void OpenTournament()
    {
        // The menu opens on the main menu, where MenuBtns[1] leads into the tournament.
        CONTROLLER.currentPageIndex = 1;
        MenuScene.Open();
        Tap(Button(MenuScene.Page<MainMenuView>(1).MenuBtns[1]));
    }

    private static void SaveStage(int stage, string list, int myPosition, int oppPosition)
    {
        PlayerPrefs.SetInt("genuine", 1);
        PlayerPrefs.SetString("myTeamIndex", "3");
        PlayerPrefs.SetString("oversSelectedIndex", "2");
        PlayerPrefs.SetString("TournamentStage", stage.ToString());
        PlayerPrefs.SetString("List", list);
        PlayerPrefs.SetInt("MyTeamPosition", myPosition);
        PlayerPrefs.SetInt("OppTeamPosition", oppPosition);
    }

    [Fact]
    public void ANewTournamentGoesFromOversToCountryToTheGroupAndIsSaved()
    {
        OpenTournament();
        // With nothing saved, the tournament goes straight to overs selection instead of the
        // tournament menu.
        Assert.True(MenuScene.Shown(8));
        Tap(Button(MenuScene.Page<OverSelectionView>(8).MenuBtns[3]));
        Assert.Equal(3, CONTROLLER.oversSelectedIndex);
        Assert.True(MenuScene.Shown(9));
        // Choosing team 8 sets myTeamIndex and saves it as "8" with stage "0" and group match 0.
        Team team = MenuScene.Page<CountrySelectionView>(9).Teams[8];
        Tap(team.LogoBG.GetComponent<UIStateToggleBtn>());
        Assert.Equal(8, CONTROLLER.myTeamIndex);
        Assert.True(MenuScene.Shown(10));
        Assert.Equal("8", PlayerPrefs.GetString("myTeamIndex"));
        Assert.Equal("3", PlayerPrefs.GetString("oversSelectedIndex"));
        Assert.Equal("0", PlayerPrefs.GetString("TournamentStage"));
        Assert.Equal(0, PlayerPrefs.GetInt("GroupMatchID"));

        GroupMatchView group = MenuScene.Page<GroupMatchView>(10);
        // Displayed names are "TEAM " plus index + 1 in two digits, so index 8 is "TEAM 09".
        Assert.Equal("TEAM 09", group.MyTeamName.Text);
        Assert.Equal("State 8", group.MyTeamFlag.StateName);
        // The first group opponent is team 9 and can be played; OppTeams[5], "TEAM 08", is
        // disabled.
        Assert.Equal(9, CONTROLLER.opponentTeamIndex);
        Assert.Equal("PlayNow", group.OppTeams[0].TeamBG.GetComponent<UIStateToggleBtn>().StateName);
        Assert.Equal("Disabled", group.OppTeams[5].TeamBG.GetComponent<UIStateToggleBtn>().StateName);
        Assert.Equal("TEAM 08", group.OppTeams[5].TeamName.Text);
        Tap(Button(group.ContinueBtn));
        Assert.True(MenuScene.Shown(3));
        // The toss page shows the opponent, index 9, as "TEAM 10".
        Assert.Equal("TEAM 10", MenuScene.Page<TossView>(3).TeamNameTxt[1].Text);
    }

    [Fact]
    public void ContinuingInTheGroupRestoresThePlayedResults()
    {
        SaveStage(0, "", 0, 0);
        // With GroupMatchID 2, two matches are played: OppTeams[1] shows the second saved result
        // and OppTeams[2] is next to play.
        PlayerPrefs.SetInt("GroupMatchID", 2);
        PlayerPrefs.SetString("ResultStr", "T04 won by 5 runs|T06 won by 2 wicket");
        OpenTournament();
        Assert.True(MenuScene.Shown(7));
        Tap(Button(MenuScene.Page<TournamentMenuView>(7).MenuBtns[0]));
        Assert.True(MenuScene.Shown(10));
        Assert.Equal(3, CONTROLLER.myTeamIndex);
        Assert.Equal(2, CONTROLLER.oversSelectedIndex);
        GroupMatchView group = MenuScene.Page<GroupMatchView>(10);
        Assert.Equal("Result", group.OppTeams[1].TeamBG.GetComponent<UIStateToggleBtn>().StateName);
        Assert.Equal("T06 won by 2 wicket", group.OppTeams[1].ResultTxt.Text);
        Assert.Equal("PlayNow", group.OppTeams[2].TeamBG.GetComponent<UIStateToggleBtn>().StateName);
        // The opponent is taken from team 3's match list at the current group match.
        Assert.Equal(CONTROLLER.TeamList[3].MatchList[2].teamID, CONTROLLER.opponentTeamIndex);
    }

    [Theory]
    [InlineData(1, 11, "0|7|3|8|1|9|2|10", 2, 5, 9)]
    [InlineData(2, 12, "3|8|1|10", 0, 3, 10)]
    [InlineData(3, 13, "9|3", 1, 0, 9)]
    public void ContinuingAKnockoutStageShowsItsTeamsAndSetsTheOpponent(int stage, int page, string list, int myPosition, int oppPosition, int opponent)
    {
        SaveStage(stage, list, myPosition, oppPosition);
        OpenTournament();
        Tap(Button(MenuScene.Page<TournamentMenuView>(7).MenuBtns[0]));
        Assert.True(MenuScene.Shown(page));
        Assert.Equal(3, CONTROLLER.myTeamIndex);
        Assert.Equal(opponent, CONTROLLER.opponentTeamIndex);
        string[] ids = list.Split('|');
        // The expected name comes from the last id in the list; for "0|7|3|8|1|9|2|10" the last id
        // is 10, which is shown as "TEAM 11".
        string lastName = "TEAM " + (int.Parse(ids[ids.Length - 1]) + 1).ToString("00");
        if (page == 11) Assert.Equal(lastName, MenuScene.Page<QuaterFinalView>(11).Teams[7].TeamName.Text);
        // The semi-final checks a flag instead: id 10 shows "State 10".
        if (page == 12) Assert.Equal("State 10", MenuScene.Page<SemiFinalView>(12).Teams[3].TeamFlag.StateName);
        if (page == 13) Assert.Equal(lastName, MenuScene.Page<FinalView>(13).Teams[1].TeamName.Text);
        GameObject continueBtn = page == 11 ? MenuScene.Page<QuaterFinalView>(11).ContinueBtn
            : page == 12 ? MenuScene.Page<SemiFinalView>(12).ContinueBtn : MenuScene.Page<FinalView>(13).ContinueBtn;
        Tap(Button(continueBtn));
        Assert.True(MenuScene.Shown(3));
    }

    [Fact]
    public void ANewTournamentClearsTheSavedOneButKeepsTheLicenceAnswer()
    {
        SaveStage(2, "3|8|1|10", 0, 3);
        OpenTournament();
        Tap(Button(MenuScene.Page<TournamentMenuView>(7).MenuBtns[1]));
        Assert.True(MenuScene.Shown(8));
        // Starting afresh removes the saved list and team but keeps the "genuine" key.
        Assert.False(PlayerPrefs.HasKey("List"));
        Assert.False(PlayerPrefs.HasKey("myTeamIndex"));
        Assert.Equal(1, PlayerPrefs.GetInt("genuine"));
        Assert.Equal(0, CONTROLLER.TournamentStage);
    }

    [Theory]
    [InlineData(-1, 10)]
    [InlineData(1, 11)]
    [InlineData(2, 12)]
    [InlineData(3, 13)]
    public void ComingBackFromAMatchReopensTheStagesPage(int stage, int page)
    {
        // Stage -1 stands for the group stage: nothing is saved and TournamentStage is clamped to
        // 0.
        if (stage > 0) SaveStage(stage, stage == 1 ? "0|7|3|8|1|9|2|10" : stage == 2 ? "3|8|1|10" : "9|3", 0, 1);
        CONTROLLER.TournamentStage = System.Math.Max(stage, 0);
        CONTROLLER.PlayModeSelected = 1;
        CONTROLLER.myTeamIndex = 3;
        CONTROLLER.GroupMatchID = 1;
        CONTROLLER.currentPageIndex = page;
        MenuScene.Open();
        Assert.True(MenuScene.Shown(page));
        // The stage's page is reopened directly, and the main menu's page 0 is not shown.
        Assert.False(MenuScene.Shown(0));
        if (stage < 0) Assert.Equal("PlayNow", MenuScene.Page<GroupMatchView>(10).OppTeams[1].TeamBG.GetComponent<UIStateToggleBtn>().StateName);
        else Assert.NotEqual(-1, CONTROLLER.opponentTeamIndex);
    }

    private static void BackToTheMainMenu(GameObject back)
    {
        // The opponent is set first so the test can see that Back resets it to -1.
        CONTROLLER.opponentTeamIndex = 3;
        Tap(Button(back));
        Assert.True(MenuScene.Shown(1));
        Assert.Equal(-1, CONTROLLER.myTeamIndex);
        Assert.Equal(-1, CONTROLLER.opponentTeamIndex);
    }

    [Fact]
    public void BackFromEachTournamentPageReturnsToTheMainMenu()
    {
        SaveStage(0, "", 0, 0);
        OpenTournament();
        BackToTheMainMenu(MenuScene.Page<TournamentMenuView>(7).MenuBtns[2]);
        string[] lists = { "", "0|7|3|8|1|9|2|10", "3|8|1|10", "9|3" };
        // Each stage is saved and then entered again from the main menu before its own Back button
        // is tapped.
        for (int stage = 0; stage < 4; stage++)
        {
            SaveStage(stage, lists[stage], 0, 1);
            Tap(Button(MenuScene.Page<MainMenuView>(1).MenuBtns[1]));
            Tap(Button(MenuScene.Page<TournamentMenuView>(7).MenuBtns[0]));
            GameObject back = stage == 0 ? MenuScene.Page<GroupMatchView>(10).BackBtn : stage == 1 ? MenuScene.Page<QuaterFinalView>(11).BackBtn
                : stage == 2 ? MenuScene.Page<SemiFinalView>(12).BackBtn : MenuScene.Page<FinalView>(13).BackBtn;
            BackToTheMainMenu(back);
        }
        Tap(Button(MenuScene.Page<MainMenuView>(1).MenuBtns[1]));
        Tap(Button(MenuScene.Page<TournamentMenuView>(7).MenuBtns[1]));
        Tap(Button(MenuScene.Page<OverSelectionView>(8).MenuBtns[0]));
        // Back from country selection returns to overs selection, and Back from there returns to
        // the main menu.
        Tap(Button(MenuScene.Page<CountrySelectionView>(9).BackBtn));
        Assert.True(MenuScene.Shown(8));
        BackToTheMainMenu(MenuScene.Page<OverSelectionView>(8).BackBtn);
    }
}
