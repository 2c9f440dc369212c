/*
 * Tests how scoring updates the score, overs and extras strings, the batsmen's and bowler's
 * figures, the ball-by-ball list and the score strip. They use MatchTest helpers that bowl one
 * ball with given runs (Ball), take a wicket (Wicket) and wait for the next ball (UntilNextBall).
 */
using UnityEngine;
using Xunit;

public class ScoreTests : MatchTest
{
    [Fact]
    public void RunsExtrasAndDotsReachTheScoreTheFiguresAndTheStrings()
    {
        ToFirstBall();
        int striker = CONTROLLER.StrikerIndex, other = CONTROLLER.NonStrikerIndex;
        float confidence = Striker.ConfidenceVal, inc = Striker.ConfidenceInc;
        Ball(2);
        // Two runs off the first ball give "2/0" and a run rate of 12, which is 2 runs per ball
        // times 6.
        Assert.Equal("2/0", GameModel.ScoreStr);
        Assert.Equal("Overs 0.1(5)", GameModel.OversStr);
        Assert.Equal(striker, CONTROLLER.StrikerIndex);
        Assert.Equal(confidence + inc * 2 / 6f, Striker.ConfidenceVal, 3);
        Assert.Equal("2", Batting.ballUpdate[0]);
        Assert.Equal(12f, CONTROLLER.RunRate);
        // A single changes the strike, so the other batsman now faces.
        Ball(1);
        Assert.Equal(other, CONTROLLER.StrikerIndex);
        // The striker has faced two balls and scored 3 runs.
        Assert.Equal(1, Batting.PlayerList[striker].BatsmanList.BallsPlayed - 1);
        Assert.Equal(3, Batting.PlayerList[striker].BatsmanList.RunsScored);
        // A ball that is not legal adds 1 extra, so the score reaches 4/0. The overs stay at 0.2,
        // the wide count rises, and the batsman on strike is not charged a ball.
        Ball(0, 1, legal: false);
        Assert.Equal("4/0", GameModel.ScoreStr);
        Assert.Equal("Extras 1", GameModel.ExtraStr);
        Assert.Equal("Overs 0.2(5)", GameModel.OversStr);
        Assert.Equal(1, CONTROLLER.WideInAOver);
        Assert.Equal(0, Batting.PlayerList[other].BatsmanList.BallsPlayed);
        Ball(0);
        Assert.Equal(1, CONTROLLER.DotInAOver);
        // The dot sits at index 2, so the wide took no place in the ball-by-ball list.
        Assert.Equal("0", Batting.ballUpdate[2]);
        Assert.Equal(3, Bowler.BowlerList.BallsBowled);
        // The bowler is charged for 3 legal balls but for all 4 runs, including the extra.
        Assert.Equal(4, Bowler.BowlerList.RunsGiven);
        var strip = View<ScoreCardView>("03_ScoreCard");
        Assert.Equal(Batting.abbrevation + " 4/0", strip.ScoreText.Text);
        Assert.Equal("0", strip.BallTexts[2].Text);
    }

    [Theory]
    [InlineData(4, 0)]
    [InlineData(6, 1)]
    public void AFourOrASixIsCountedAnimatedAndPlayGoesOn(int runs, int animation)
    {
        ToFirstBall();
        int striker = CONTROLLER.StrikerIndex;
        Ball(runs, boundary: true);
        var anim = View<AnimationView>("07_Animation");
        // A four plays animation state 0 and a six plays state 1.
        Assert.Equal("State " + animation, anim.animObj.StateName);
        Assert.Equal(runs == 4 ? 1 : 0, Striker.BatsmanList.Fours);
        Assert.Equal(runs == 6 ? 1 : 0, Striker.BatsmanList.Sixes);
        Assert.Equal(runs + "/0", GameModel.ScoreStr);
        Engine.Run(0.3f);
        Assert.True(Shown("07_Animation"));
        // While the boundary animation is shown, pausing is switched off.
        Assert.False((bool)Private(Model, "CanPauseGame"));
        UntilNextBall(5);
        Assert.False(Shown("07_Animation"));
        // The runs are even, so the same batsman stays on strike.
        Assert.Equal(striker, CONTROLLER.StrikerIndex);
    }

    [Fact]
    public void TheComputersBatsmanGetsHisFoursAndSixesOnTheBattingCard()
    {
        // With argument 0 the computer's side bats, and its card must still count the boundaries.
        ToFirstBall(0);
        int striker = CONTROLLER.StrikerIndex;
        Ball(4, boundary: true);
        UntilNextBall(5);
        Ball(6, boundary: true);
        UntilNextBall(5);
        FinishOver(0);
        // The batting scorecard can take up to 12 seconds to appear after the over ends.
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 12));
        var card = View<BattingScoreCardView>("01_BattingScoreCard").batsman[striker];
        Assert.Equal("1", card.Fours.Text);
        Assert.Equal("1", card.Sixes.Text);
    }

    [Theory]
    [InlineData(1, 0, "b ")]
    [InlineData(2, 0, "lbw ")]
    [InlineData(3, 10, "c & b ")]
    [InlineData(3, 4, "ct ")]
    [InlineData(4, 0, "run out")]
    public void AWicketGivesItsDismissalTheFallAndTheNewBatsman(int type, int catcher, string status)
    {
        ToFirstBall();
        Ball(3);
        int striker = CONTROLLER.StrikerIndex, other = CONTROLLER.NonStrikerIndex;
        Wicket(type, catcher);
        // Only run out (type 4) leaves out the bowler's name and does not credit the bowler with a
        // wicket.
        string expected = type == 4 ? status : status + Bowler.PlayerName;
        // A normal catch names the second word of the fielder's name and of the bowler's name, for
        // example "ct X b Y".
        if (status == "ct ") expected = "ct " + Bowling.PlayerList[CONTROLLER.FieldersArray[catcher]].PlayerName.Split(' ')[1] + " b " + Bowler.PlayerName.Split(' ')[1];
        Assert.Equal(expected, Batting.PlayerList[striker].BatsmanList.Status);
        // The fall-of-wicket value is the team score of 3 when the wicket fell.
        Assert.Equal(3, Batting.PlayerList[striker].BatsmanList.FOW);
        Assert.Equal("3/1", GameModel.ScoreStr);
        Assert.Equal("W", Batting.ballUpdate[1]);
        // The new batsman, index 2, takes strike and the non-striker stays.
        Assert.Equal(2, CONTROLLER.StrikerIndex);
        Assert.Equal(other, CONTROLLER.NonStrikerIndex);
        Assert.Equal("not out", Batting.PlayerList[2].BatsmanList.Status);
        Assert.Equal(type == 4 ? 0 : 1, Bowler.BowlerList.Wicket);
        Assert.Equal("State 4", View<AnimationView>("07_Animation").animObj.StateName);
    }
}
