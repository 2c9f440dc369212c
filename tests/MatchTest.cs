using UnityEngine;
using Xunit;

/// <summary>
/// Base of the match tests: the Ground scene played up to its first ball, and a ball's result fed to
/// GameModel as GroundController reports it.
/// </summary>
public abstract class MatchTest : Player
{
    protected static GameModel Model => GameModel.instance;
    protected static TeamInfo Batting => CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex];
    protected static TeamInfo Bowling => CONTROLLER.TeamList[CONTROLLER.BowlingTeamIndex];
    protected static PlayerInfo Striker => Batting.PlayerList[CONTROLLER.StrikerIndex];
    protected static PlayerInfo Bowler => Bowling.PlayerList[CONTROLLER.CurrentBowlerIndex];

    protected static bool Shown(string view) => !View(view).transform.localPosition.Equals(CONTROLLER.HIDEPOS);
    protected static GameObject View(string view) => GameObject.Find("UIContainer/" + view);
    protected static T View<T>(string view) where T : Component => View(view).GetComponent<T>();

    /// <summary>Plays the scene through the intro (skipped) and both cards to the first ball.</summary>
    protected static void ToFirstBall(int meFirstBatting = 1, int myTeam = 4, int opponent = 3)
    {
        GroundScene.Open(meFirstBatting);
        CONTROLLER.myTeamIndex = myTeam;
        CONTROLLER.opponentTeamIndex = opponent;
        Engine.Frame();
        Input.TapKey(KeyCode.Escape);
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 2));
        Key(KeyCode.S);
        Key(KeyCode.S);
    }

    /// <summary>A ball that is not a wicket: runs off the bat, extras, legal or not, a boundary or not.</summary>
    protected static void Ball(int runs, int extra = 0, bool legal = true, bool boundary = false) =>
        Model.UpdateCurrentBall(legal ? 1 : 0, legal ? 1 : 0, runs, extra, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, boundary);

    /// <summary>A wicket: 1 bowled, 2 lbw, 3 caught (catcher a field slot), 4 run out (catcher the end flag).</summary>
    protected static void Wicket(int type, int catcher = 0, int batsmanOut = -1) =>
        Model.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 1, type, CONTROLLER.CurrentBowlerIndex, catcher,
            batsmanOut < 0 ? CONTROLLER.StrikerIndex : batsmanOut, false);

    /// <summary>Bowls the rest of the over with the given runs a ball.</summary>
    protected static void FinishOver(int runs)
    {
        for (int left = 5 - (int)Private(Model, "currentBall"); left > 0; left--) Ball(runs);
    }

    /// <summary>Runs until the next ball is being bowled: the animation and the views of the last are over.</summary>
    protected static void UntilNextBall(float seconds = 12)
    {
        Assert.True(Engine.RunUntil(() => (bool)Private(Model, "CanPauseGame"), seconds));
    }

    /// <summary>Closes the batting and bowling cards with S, as between overs.</summary>
    protected static void ThroughTheCards()
    {
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 12));
        Key(KeyCode.S);
        Key(KeyCode.S);
    }
}
