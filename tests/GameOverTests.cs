/*
 * Plays whole five-over matches through the helpers and checks the game-over page: the result
 * text, who won, the user's score and, in tournament mode, what is saved to PlayerPrefs for the
 * next stage and which page follows. PlayMatch scores a fixed number of runs per ball, so each
 * result is known ahead: 2 runs a ball for 30 balls makes 60, and the chase then needs 61.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : MatchTest
{
    /// <summary>
    /// Plays a whole match from the first ball: the first innings makes the given runs a ball for five
    /// overs, the chase its runs a ball until the target or the overs; then the cards lead to the result.
    /// </summary>
    private static GameOverView PlayMatch(int firstRuns, int chaseRuns)
    {
        // Five overs of the first innings, each followed by the cards shown after an over.
        for (int over = 0; over < 5; over++)
        {
            FinishOver(firstRuns);
            ThroughTheCards();
        }
        var target = View<TargetView>("08_Target");
        // Only one of the two target buttons is visible, depending on the side the user takes
        // next, so whichever is visible is tapped.
        Tap(target.BatBtn.IsHidden() ? target.BowlBtn : target.BatBtn);
        Engine.Frame();
        Input.TapKey(KeyCode.Escape);
        ThroughTheCards();
        // The chase stops as soon as the model reports the innings completed, at the target or at
        // the end of the overs. A currentBall of -1 means an over has just ended and the cards
        // must be passed first.
        while (true)
        {
            Ball(chaseRuns);
            if ((bool)Private(Model, "inningsCompleted")) break;
            if ((int)Private(Model, "currentBall") == -1) ThroughTheCards();
        }
        // Two S presses lead from the cards to the game-over page.
        Key(KeyCode.S);
        Key(KeyCode.S);
        Assert.True(Shown("10_GameOver"));
        return View<GameOverView>("10_GameOver");
    }

    /// <summary>
    /// Batting first with 60 against 0 wins by 60 runs, and chasing 0 with a first-ball single wins
    /// by 10 wickets. 0 against 0 is a tie, which gives gameWonBy 1 just as a loss does. The user's
    /// score reads 60/0 when batting first, else 1/0 or 0/0.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 0, "You WON the match\n by 60 runs", 0)]
    [InlineData(0, 0, 1, "You WON the match\n by 10 wicket", 0)]
    [InlineData(1, 0, 1, "Team 04 WON the match\n by 10 wicket", 1)]
    [InlineData(0, 2, 0, "Team 04 WON the match\n by 60 runs", 1)]
    [InlineData(1, 0, 0, "\nMatch was tie", 1)]
    public void TheResultIsShownAndContinueGoesBackToTheMainMenu(int meFirstBatting, int firstRuns, int chaseRuns, string result, int wonBy)
    {
        ToFirstBall(meFirstBatting);
        GameOverView over = PlayMatch(firstRuns, chaseRuns);
        Assert.Equal(result, over.MatchResultTxt.Text);
        Assert.Equal(wonBy, CONTROLLER.gameWonBy);
        Assert.Equal("TEAM 05", over.MyTeamName.Text);
        Assert.StartsWith(meFirstBatting == 1 ? firstRuns * 30 + "/0" : chaseRuns > 0 ? "1/0" : "0/0", over.MyTeamScore.Text);
        // Continue sets page index 1 and loads the MainMenu scene within a second.
        Tap(over.ContinueBtn.GetComponent<UIButton>());
        Assert.Equal(1, CONTROLLER.currentPageIndex);
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "MainMenu", 1));
    }

    /// <summary>
    /// Puts the game in tournament mode at a stage and group match, with a prior win count, a
    /// "genuine" value and an earlier result string that the tests expect to be appended to or
    /// cleared.
    /// </summary>
    private static void Tournament(int stage, int groupMatch, int wins)
    {
        PlayerPrefs.SetInt("genuine", 1);
        PlayerPrefs.SetInt("WinCount", wins);
        PlayerPrefs.SetString("ResultStr", "earlier");
        CONTROLLER.PlayModeSelected = 1;
        CONTROLLER.TournamentStage = stage;
        CONTROLLER.GroupMatchID = groupMatch;
    }

    /// <summary>
    /// Group match 1 with one earlier win: the win makes two, the result is appended after a bar,
    /// the next group match is 2, and page 10 follows.
    /// </summary>
    [Fact]
    public void AGroupWinIsSavedAndTheGroupPageComesNext()
    {
        ToFirstBall();
        Tournament(0, 1, 1);
        PlayMatch(2, 0);
        Assert.Equal("You won by 60 runs", CONTROLLER.TeamList[4].MatchList[1].resultStr);
        Assert.Equal(2, PlayerPrefs.GetInt("WinCount"));
        Assert.Equal("earlier|You won by 60 runs", PlayerPrefs.GetString("ResultStr"));
        Assert.Equal(2, PlayerPrefs.GetInt("GroupMatchID"));
        Assert.Equal(10, CONTROLLER.currentPageIndex);
    }

    /// <summary>
    /// Winning the fifth group match makes three wins and draws the quarter-finals. There are eight
    /// distinct teams, each ranked in the top eight or the user's own. The user sits in slot 6 and
    /// faces slot 1, since 8 - 1 - 6 = 1. The group keys are deleted, the stage is saved as "1" and
    /// page 11 follows.
    /// </summary>
    [Theory]
    [InlineData(4)]
    [InlineData(3)]
    public void EnoughGroupWinsDrawTheQuarterFinalsWithTheUserInHisSlot(int myTeam)
    {
        ToFirstBall(1, myTeam, 6);
        Tournament(0, 5, 2);
        PlayMatch(2, 0);
        string[] list = PlayerPrefs.GetString("List").Split('|');
        Assert.Equal(8, list.Distinct().Count());
        Assert.All(list, id => Assert.True(int.Parse(CONTROLLER.TeamList[int.Parse(id)].rank) <= 8 || id == myTeam.ToString()));
        Assert.Equal(6, PlayerPrefs.GetInt("MyTeamPosition"));
        Assert.Equal(myTeam.ToString(), list[6]);
        Assert.Equal(1, PlayerPrefs.GetInt("OppTeamPosition"));
        Assert.Equal("1", PlayerPrefs.GetString("TournamentStage"));
        Assert.False(PlayerPrefs.HasKey("WinCount") || PlayerPrefs.HasKey("ResultStr") || PlayerPrefs.HasKey("GroupMatchID"));
        Assert.Equal(11, CONTROLLER.currentPageIndex);
    }

    /// <summary>
    /// Losing the last group match with one win removes WinCount but keeps "genuine", leaves
    /// tournament mode and returns to page 1.
    /// </summary>
    [Fact]
    public void TooFewGroupWinsEndTheTournamentKeepingTheLicenceAnswer()
    {
        ToFirstBall(0);
        Tournament(0, 5, 1);
        PlayMatch(2, 0);
        Assert.Equal(1, CONTROLLER.gameWonBy);
        Assert.False(PlayerPrefs.HasKey("WinCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("genuine"));
        Assert.Equal(0, CONTROLLER.PlayModeSelected);
        Assert.Equal(1, CONTROLLER.currentPageIndex);
    }

    /// <summary>
    /// The user's team "4" starts in slot 2 of the eight-team list, and the next list has four
    /// teams, then two, all drawn from the old list. The opponent mirrors the user's slot: at slot
    /// 1 of 4 it is slot 2. The stage goes up by one and page 12 or 13 follows.
    /// </summary>
    [Theory]
    [InlineData(1, "0|7|4|8|1|9|2|10", 4, 12)]
    [InlineData(2, "4|8|1|10", 2, 13)]
    public void AKnockoutWinDrawsTheNextRoundWithTheUserThrough(int stage, string list, int teams, int page)
    {
        ToFirstBall();
        Tournament(stage, 0, 0);
        PlayerPrefs.SetString("List", list);
        PlayMatch(2, 0);
        string[] next = PlayerPrefs.GetString("List").Split('|');
        Assert.Equal(teams, next.Length);
        Assert.Equal("4", next[PlayerPrefs.GetInt("MyTeamPosition")]);
        Assert.Equal(next.Length - 1 - PlayerPrefs.GetInt("MyTeamPosition"), PlayerPrefs.GetInt("OppTeamPosition"));
        Assert.All(next, id => Assert.Contains(id, list.Split('|')));
        Assert.Equal((stage + 1).ToString(), PlayerPrefs.GetString("TournamentStage"));
        Assert.Equal(page, CONTROLLER.currentPageIndex);
    }

    /// <summary>
    /// Winning the final by 60 runs shows the champion text, while a 0–0 tie does not. Either way
    /// the list is removed, "genuine" is kept, the stage resets to 0 and page 1 follows.
    /// </summary>
    [Theory]
    [InlineData(2, 0, true)]
    [InlineData(0, 0, false)]
    public void TheFinalCrownsTheChampionOrNotAndEndsTheTournament(int firstRuns, int chaseRuns, bool champion)
    {
        ToFirstBall();
        Tournament(3, 0, 0);
        PlayerPrefs.SetString("List", "4|3");
        GameOverView over = PlayMatch(firstRuns, chaseRuns);
        Assert.Equal(champion, over.MatchResultTxt.Text.Contains("YOU HAVE WON"));
        Assert.False(PlayerPrefs.HasKey("List"));
        Assert.Equal(1, PlayerPrefs.GetInt("genuine"));
        Assert.Equal(0, CONTROLLER.TournamentStage);
        Assert.Equal(1, CONTROLLER.currentPageIndex);
    }
}
