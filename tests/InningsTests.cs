/*
 * Walks an innings through its turns: the end of an over, the user picking the next bowler, the
 * user's field button, the target after the last over, and the innings ending at the tenth wicket.
 * Each test starts at the first ball and reads the CONTROLLER statics, the card views and the
 * model's fields.
 */
using UnityEngine;
using Xunit;

public class InningsTests : MatchTest
{
    [Fact]
    public void AMaidenOverEndsWithTheStrikeChangedTheCardsAndANewBowler()
    {
        ToFirstBall();
        // After a maiden the strike has changed, and the computer has chosen a field setting from
        // 6 to 10 with no power play. The batting card shows first, and its S leads to the bowling
        // card.
        int striker = CONTROLLER.StrikerIndex, first = CONTROLLER.CurrentBowlerIndex;
        FinishOver(0);
        Assert.Equal(1, Bowling.PlayerList[first].BowlerList.Maiden);
        Assert.NotEqual(striker, CONTROLLER.StrikerIndex);
        Assert.True(Shown("01_BattingScoreCard"));
        Assert.False(Shown("03_ScoreCard"));
        Assert.InRange(CONTROLLER.computerFielderChangeIndex, 6, 10);
        Assert.False(CONTROLLER.PowerPlay);
        Key(KeyCode.S);
        Assert.True(Shown("02_BowlingScoreCard"));
        // After one over, the first bowler's row on the card reads "1.0".
        Assert.Equal("1.0", View<BowlingScoreCardView>("02_BowlingScoreCard").bowler[first].Overs.Text);
        Key(KeyCode.S);
        // The new bowler must differ from the first one and from the keeper, and every
        // ball-by-ball entry is cleared for the new over.
        Assert.NotEqual(first, CONTROLLER.CurrentBowlerIndex);
        Assert.NotEqual(Bowling.KeeperIndex, CONTROLLER.CurrentBowlerIndex);
        Assert.All(Batting.ballUpdate, b => Assert.Null(b));
    }

    [Fact]
    public void WhenTheUserBowlsHePicksTheNextBowlerOnTheCardButNotTheLastNorTheKeeper()
    {
        // One run spoils the maiden. On the card the user can't tap the last over's bowler or the
        // keeper, as Tap returns false. Another row, 8 or 9 if 8 bowled, is highlighted as "State
        // 1", and Continue makes it the bowler.
        ToFirstBall(0);
        int first = CONTROLLER.CurrentBowlerIndex;
        FinishOver(1);
        Assert.Equal(0, Bowling.PlayerList[first].BowlerList.Maiden);
        Key(KeyCode.S);
        var card = View<BowlingScoreCardView>("02_BowlingScoreCard");
        Assert.False(card.bowler[first].HighlightBtn.Tap());
        Assert.False(card.bowler[Bowling.KeeperIndex].HighlightBtn.Tap());
        int pick = first == 8 ? 9 : 8;
        Tap(card.bowler[pick].HighlightBtn);
        Assert.Equal("State 1", card.bowler[pick].HighlightBtn.StateName);
        Tap(card.ContinueBtn);
        Assert.Equal(pick, CONTROLLER.CurrentBowlerIndex);
        Assert.False(Shown("02_BowlingScoreCard"));
        Assert.True(Shown("03_ScoreCard"));
    }

    [Fact]
    public void TheUsersFieldButtonStepsThroughTheSettings()
    {
        ToFirstBall(0);
        var preview = View<PreviewView>("04_Preview");
        // The field button stays hidden while the bowling controls wait for the first S. One tap
        // selects setting 2, and five taps in all end at 6, or at 1 in a power play.
        Assert.True(Engine.RunUntil(() => Shown("05_BowlingControls"), 8));
        Assert.True(preview.FieldBtn.IsHidden());
        Key(KeyCode.S);
        Assert.False(preview.FieldBtn.IsHidden());
        Tap(preview.FieldBtn);
        Assert.Equal(2, CONTROLLER.fielderChangeIndex);
        for (int i = 0; i < 4; i++) Tap(preview.FieldBtn);
        Assert.Equal(CONTROLLER.PowerPlay ? 1 : 6, CONTROLLER.fielderChangeIndex);
    }

    [Fact]
    public void WhenTheOversAreDoneTheTargetIsShownAndTheSecondInningsBegins()
    {
        ToFirstBall();
        int user = CONTROLLER.BattingTeamIndex;
        // Two runs a ball for 30 balls make 60, so the target is 61. The user batted first, so
        // only the bowl button shows, and tapping it starts innings 1 with the user's team bowling
        // and the score at 0/0.
        for (int over = 0; over < 5; over++)
        {
            FinishOver(2);
            ThroughTheCards();
        }
        Assert.True(Shown("08_Target"));
        var target = View<TargetView>("08_Target");
        Assert.Equal(61, CONTROLLER.TargetToChase);
        Assert.Contains("need 61", target.TargetTxt.Text);
        Assert.True(target.BatBtn.IsHidden());
        Tap(target.BowlBtn);
        Assert.Equal(1, CONTROLLER.currentInnings);
        Assert.Equal(user, CONTROLLER.BowlingTeamIndex);
        Assert.Equal("0/0", GameModel.ScoreStr);
        Assert.Equal("Target 61", View<ScoreCardView>("03_ScoreCard").TargetText.Text);
    }

    [Fact]
    public void TheTenthWicketEndsTheInnings()
    {
        ToFirstBall();
        // Each wicket is followed by the model's action 3 and then action 2, each skipped with
        // Escape; play then resumes or, at an over's end, the cards come first. The tenth wicket
        // stops after the first skip.
        for (int wicket = 1; wicket <= 10; wicket++)
        {
            Wicket(1);
            Assert.True(Engine.RunUntil(() => (int)Private(Model, "action") == 3, 6));
            Key(KeyCode.Escape);
            if (wicket == 10) break;
            Assert.True(Engine.RunUntil(() => (int)Private(Model, "action") == 2, 3));
            Key(KeyCode.Escape);
            Assert.True(Engine.RunUntil(() => (bool)Private(Model, "CanPauseGame") || Shown("01_BattingScoreCard"), 3));
            if (Shown("01_BattingScoreCard")) ThroughTheCards();
        }
        // Ten wickets for no runs complete the innings at 0/10 and set a target of 1.
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 3));
        Assert.True((bool)Private(Model, "inningsCompleted"));
        Assert.Equal("0/10", GameModel.ScoreStr);
        Key(KeyCode.S);
        Key(KeyCode.S);
        Assert.True(Shown("08_Target"));
        Assert.Equal(1, CONTROLLER.TargetToChase);
    }
}
