/*
 * Opens the Ground scene with the user batting first or second and follows the match start:
 * innings setup, the striker's record during the intro, Escape to skip it, S to page through the
 * batting and bowling cards, then the first over with its chosen bowler and field. Shown here
 * counts a view as visible whenever it is away from HIDEPOS, unlike MenuScene.Shown, which
 * requires SHOWPOS. A second test checks when the intro camera object exists across
 * ZoomToBatsmanEntry, ShowBattingIntro and StartGameAfterIntro calls.
 */
using UnityEngine;
using Xunit;

public class MatchStartTests : Player
{
    private static bool Shown(string view) => !GameObject.Find("UIContainer/" + view).transform.localPosition.Equals(CONTROLLER.HIDEPOS);

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void TheInningsIsSetUpTheIntroSkippedAndTheFirstOverStartsWithABowler(int meFirstBatting)
    {
        GroundScene.Open(meFirstBatting);
        // Read through reflection with Private; the shot table must be filled as soon as the scene
        // opens.
        Assert.NotEmpty((System.Collections.Hashtable)Private(GroundController.instance, "optimalShotTable"));
        Engine.Frame();
        // The two sides are teams 3 and 4, so 7 - batting gives the other. meFirstBatting 1 gives
        // batting 4 and bowling 3; 0 gives batting 3 and bowling 4.
        int batting = meFirstBatting == 1 ? 4 : 3, bowling = 7 - batting;
        Assert.Equal(batting, CONTROLLER.BattingTeamIndex);
        Assert.Equal(bowling, CONTROLLER.BowlingTeamIndex);
        Assert.Equal(5, CONTROLLER.totalOvers);
        Assert.Equal("0/0", GameModel.ScoreStr);
        Assert.Equal(CONTROLLER.TeamList[batting].teamName, CONTROLLER.BattingTeamName);
        Assert.Equal(CONTROLLER.TeamList[batting].PlayerList[2].ConfidenceLevel, CONTROLLER.TeamList[batting].PlayerList[2].ConfidenceVal);
        Assert.Equal("", CONTROLLER.TeamList[batting].PlayerList[0].BatsmanList.Status);

        // The openers walk in: the striker's record after the entry time, then the camera orbits.
        Assert.NotNull(GameObject.Find("Striker"));
        Assert.True(GroundScene.intro.enabled);
        Assert.False(Shown("13_BatsmanRecord"));
        // The striker's record appears only after about 3 s of the intro: hidden before, shown
        // after 3.1 s.
        Engine.Run(3.1f);
        Assert.True(Shown("13_BatsmanRecord"));
        Assert.Equal(CONTROLLER.TeamList[batting].PlayerList[0].PlayerName.ToUpper(), GameObject.Find("UIContainer/13_BatsmanRecord").GetComponent<BatsmanRecordView>().NameTxt.Text.ToUpper());

        // Escape skips the intro; the batting card must appear within two seconds, by which time
        // the second opener is marked "not out".
        Input.TapKey(KeyCode.Escape);
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 2));
        Assert.False(Shown("13_BatsmanRecord"));
        Assert.Equal("not out", CONTROLLER.TeamList[batting].PlayerList[1].BatsmanList.Status);
        var battingCard = GameObject.Find("UIContainer/01_BattingScoreCard").GetComponent<BattingScoreCardView>();
        Assert.Equal(CONTROLLER.TeamList[batting].teamName.ToUpper(), battingCard.LogoText.Text);
        Assert.Equal(CONTROLLER.TeamList[batting].PlayerList[10].PlayerName, battingCard.batsman[10].Name.Text);

        // Each S with one frame closes the current card and shows the next: batting, then bowling,
        // then the running score card.
        Input.TapKey(KeyCode.S);
        Engine.Frame();
        Assert.False(Shown("01_BattingScoreCard"));
        Assert.True(Shown("02_BowlingScoreCard"));
        var bowlingCard = GameObject.Find("UIContainer/02_BowlingScoreCard").GetComponent<BowlingScoreCardView>();
        Assert.Equal(CONTROLLER.TeamList[bowling].teamName.ToUpper(), bowlingCard.LogoText.Text);
        Assert.Equal("State " + bowling, bowlingCard.LogoFlag.StateName);

        Input.TapKey(KeyCode.S);
        Engine.Frame();
        Assert.False(Shown("02_BowlingScoreCard"));
        Assert.True(Shown("03_ScoreCard"));
        // The bowler is never the keeper. The keeper fills fielder slot 0 and the bowler slot 10,
        // and BowlerType is the bowler's parsed bowlingRank.
        Assert.NotEqual(CONTROLLER.TeamList[bowling].KeeperIndex, CONTROLLER.CurrentBowlerIndex);
        Assert.Equal(CONTROLLER.CurrentBowlerIndex, CONTROLLER.FieldersArray[10]);
        Assert.Equal(CONTROLLER.TeamList[bowling].KeeperIndex, CONTROLLER.FieldersArray[0]);
        Assert.Equal(int.Parse(CONTROLLER.TeamList[bowling].PlayerList[CONTROLLER.CurrentBowlerIndex].BowlerList.bowlingRank), CONTROLLER.BowlerType);

        // The bowling controls appear within 8 s. Their blocker is hidden exactly when the user
        // bats first, so the user cannot bowl while batting.
        Assert.True(Engine.RunUntil(() => Shown("05_BowlingControls"), 8));
        var controls = GameObject.Find("UIContainer/05_BowlingControls").GetComponent<BowlControlView>();
        Assert.Equal(meFirstBatting == 1, controls.blocker.IsHidden());
    }

    [Fact]
    public void TheIntroCameraIsLetGoBeforeTheBatsmanItFollowsIsRemoved()
    {
        GroundScene.Open();
        Engine.Frame();
        GroundController ground = GroundController.instance;
        // The intro camera exists after ShowBattingIntro, is gone after a second
        // ZoomToBatsmanEntry, and is found again after StartGameAfterIntro.
        ground.ZoomToBatsmanEntry();
        ground.ShowBattingIntro();
        Assert.NotNull(GameObject.Find("/IntroCamera"));
        ground.ZoomToBatsmanEntry();
        Assert.Null(GameObject.Find("/IntroCamera"));
        ground.StartGameAfterIntro();
        Assert.NotNull(GameObject.Find("/IntroCamera"));
    }
}
