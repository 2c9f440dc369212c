/*
 * Drives the first ball of a match through keys and view buttons and checks what GroundController
 * does with them, reading its fields by name through Private. Tests where the user bowls reach the
 * bowling controls through UserBowls. The rest start from ToFirstBall and call RunUpEvents so the
 * ball is released without waiting for clips. Bowling is checked as a speed lock and, for a
 * spinner, an angle lock. Batting is checked as arrow and power keys chosen before S, the timing
 * of S, and D or the run button calling a run.
 */
using UnityEngine;
using Xunit;

public class ControlTests : MatchTest
{
    private static GroundController Ground => GroundController.instance;

    /// <summary>To the first ball with the user's side bowling and the bowler he picks on the card.</summary>
    private static BowlControlView UserBowls(int bowler)
    {
        // Passing 0 opens the match with the user's side bowling first. Escape skips the intro,
        // and the batting card must then show within two seconds.
        GroundScene.Open(0);
        Engine.Frame();
        Input.TapKey(KeyCode.Escape);
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 2));
        // The first S moves on to the bowling card, where the tapped row picks the bowler. The
        // second S confirms it, so CurrentBowlerIndex must already match before the controls
        // appear.
        Key(KeyCode.S);
        Tap(View<BowlingScoreCardView>("02_BowlingScoreCard").bowler[bowler].HighlightBtn);
        Key(KeyCode.S);
        Assert.Equal(bowler, CONTROLLER.CurrentBowlerIndex);
        Assert.True(Engine.RunUntil(() => Shown("05_BowlingControls"), 8));
        return View<BowlControlView>("05_BowlingControls");
    }

    /// <summary>What the bowler's run-up clip would send: the spot is frozen and the ball let go.</summary>
    private static void RunUpEvents()
    {
        // Waits for action to reach at least 1, then calls the two BowlerController events
        // directly: freeze the spot, then release. After the release, action must read 3.
        Assert.True(Engine.RunUntil(() => (int)Private(Ground, "action") >= 1, 8));
        var bowler = ((GameObject)Private(Ground, "bowler")).GetComponent<BowlerController>();
        bowler.FreezeTheBowlingSpot();
        bowler.ReleaseTheBall();
        Assert.Equal(3, (int)Private(Ground, "action"));
    }

    /// <summary>
    /// The wait before the first S sets the locked speed. After 0.8 s it is 10 or more; after 0.15
    /// s it is below 10, and a speed under 10 is what marks the ball a no-ball.
    /// </summary>
    [Theory]
    [InlineData(0.8f, false)]
    [InlineData(0.15f, true)]
    public void SLocksTheSpeedThenTheAngleAndASlowBallIsANoBall(float wait, bool noBall)
    {
        BowlControlView controls = UserBowls(0);
        // Bowler 0 on the card is BowlerType 1, so a second lock for the angle follows the speed.
        Assert.Equal(1, CONTROLLER.BowlerType);
        Engine.Run(wait);
        Key(KeyCode.S);
        Assert.Equal(noBall, CONTROLLER.BowlingSpeed < 10);
        // Action is still non-zero after the speed lock alone; only the angle lock brings it to 0.
        Assert.NotEqual(0, (int)Private(Ground, "action"));
        Engine.Run(0.25f);
        Key(KeyCode.S);
        Assert.InRange(CONTROLLER.BowlingAngle, 0.5f, 10f);
        Assert.Equal(0, (int)Private(Ground, "action"));
        Assert.Equal(noBall, (bool)Private(Ground, "noBall"));
        // The spin's size follows the angle: an angle of 5 gives |spinValue| = 4 × 5 / 10 = 2,
        // compared to three decimals. Its sign is not checked.
        Assert.Equal(4 * CONTROLLER.BowlingAngle / 10, System.Math.Abs((float)Private(Ground, "spinValue")), 3);
    }

    /// <summary>
    /// 0.3 s after the controls appear, hint 1 has slid in with its handle at -Screen.width/2 plus
    /// half the speed bar's width; a width of 800 and a bar of 200 give -300. After S and 0.7 s,
    /// hint 2 sits the same way against the spin bar, and the speed handle has moved away.
    /// </summary>
    [Fact]
    public void TheBowlingHintsSlideInForTheSpeedThenTheAngle()
    {
        UserBowls(0);
        var tutorial = View<TutorialModeView>("16_TutorialMode");
        Engine.Run(0.3f);
        Assert.Equal(1, tutorial.flag);
        float shownAt = -Screen.width / 2 + tutorial.BGBowlingSpeed.width / 2f;
        Assert.Equal(shownAt, tutorial.MovementHandleSpeed.transform.position.x, 2);
        Key(KeyCode.S);
        Engine.Run(0.7f);
        Assert.Equal(2, tutorial.flag);
        Assert.Equal(-Screen.width / 2 + tutorial.BGBowlingSpin.width / 2f, tutorial.MovementHandleSpin.transform.position.x, 2);
        Assert.NotEqual(shownAt, tutorial.MovementHandleSpeed.transform.position.x, 2);
    }

    /// <summary>
    /// Bowler 8 is BowlerType 0. One S after 0.6 s sets action to 0 with no angle step, and the
    /// bowler type reads "fast".
    /// </summary>
    [Fact]
    public void APaceBowlerNeedsOnlyTheSpeed()
    {
        UserBowls(8);
        Assert.Equal(0, CONTROLLER.BowlerType);
        Engine.Run(0.6f);
        Key(KeyCode.S);
        Assert.Equal(0, (int)Private(Ground, "action"));
        Assert.Equal("fast", (string)Private(Ground, "currentBowlerType"));
    }

    /// <summary>
    /// With the user batting, nothing is pressed. The computer's speed must land in 0 to 13 and its
    /// angle in 0 to 10, and the no-ball flag again means a speed under 10.
    /// </summary>
    [Fact]
    public void WhenTheUserBatsTheComputerSetsSpeedAndAngleAndBowls()
    {
        ToFirstBall();
        Assert.True(Engine.RunUntil(() => (int)Private(Ground, "action") == 0, 8));
        Assert.InRange(CONTROLLER.BowlingSpeed, 0, 13);
        Assert.InRange(CONTROLLER.BowlingAngle, 0f, 10f);
        Assert.Equal(CONTROLLER.BowlingSpeed < 10, (bool)Private(Ground, "noBall"));
    }

    /// <summary>
    /// Down with the off-side arrow plus A must play loftOffSide as a power shot. Without A, the
    /// shot is any of five drives and powerShot stays false.
    /// </summary>
    [Theory]
    [InlineData(true, "loftOffSide")]
    [InlineData(false, "")]
    public void ArrowsAndPowerPickTheShotThatSPlays(bool power, string shot)
    {
        ToFirstBall();
        RunUpEvents();
        // The arrows are the batsman's: for a left-hander the right arrow plays to the off side.
        Input.PressKey(CONTROLLER.StrikerHand == "right" ? KeyCode.LeftArrow : KeyCode.RightArrow);
        Input.PressKey(KeyCode.DownArrow);
        if (power) Input.PressKey(KeyCode.A);
        Assert.True(Engine.RunUntil(() => (bool)Private(Ground, "canMakeShot"), 2));
        Key(KeyCode.S);
        string played = (string)Private(Ground, "shotPlayed");
        if (power) Assert.Equal(shot, played);
        else Assert.Contains(played, new[] { "extraCoverDrive", "backFootOffDrive", "offDrive", "coverDrive", "insideOutCoverDrive" });
        Assert.Equal(power, (bool)Private(Ground, "powerShot"));
        var batsman = (GameObject)Private(Ground, "batsman");
        // The shot counts as played only once the batsman's animation is running the clip named in
        // batsmanAnimation.
        Assert.True(Engine.RunUntil(() => batsman.animation.IsPlaying((string)Private(Ground, "batsmanAnimation")), 2));
    }

    [Fact]
    public void AShotPlayedLateStillSwingsForward()
    {
        ToFirstBall();
        RunUpEvents();
        var ball = (GameObject)Private(Ground, "ball");
        // Waiting until the ball is past z 7.5, close to the crease mark the scene puts at 8.8,
        // makes the S late. The chosen clip must still run at a positive speed.
        Assert.True(Engine.RunUntil(() => ball.transform.position.z > 7.5f, 3));
        Key(KeyCode.S);
        Assert.True(Engine.RunUntil(() => (bool)Private(Ground, "batsmanMadeShot"), 1));
        var batsman = (GameObject)Private(Ground, "batsman");
        Assert.True(batsman.animation[(string)Private(Ground, "batsmanAnimation")].speed > 0);
    }

    [Fact]
    public void NoShotBeforeTheBallIsPastTheBowlingEndLeavesIt()
    {
        ToFirstBall();
        RunUpEvents();
        // S straight after the release triggers no shot, and shotPlayed becomes "leave" within
        // three seconds.
        Key(KeyCode.S);
        Assert.False((bool)Private(Ground, "batsmanTriggeredShot"));
        Assert.True(Engine.RunUntil(() => (string)Private(Ground, "shotPlayed") == "leave", 3));
    }

    [Fact]
    public void DAndTheRunButtonCallForARun()
    {
        ToFirstBall();
        RunUpEvents();
        // Holding D sets takeRun only while the key is down; one frame after the key is released,
        // takeRun is cleared.
        Input.PressKey(KeyCode.D);
        Engine.Frame();
        Assert.True((bool)Private(Ground, "takeRun"));
        Input.ReleaseKey(KeyCode.D);
        Engine.Frame();
        Assert.False((bool)Private(Ground, "takeRun"));
        Assert.True(Engine.RunUntil(() => (bool)Private(Ground, "canMakeShot"), 2));
        Key(KeyCode.S);
        Assert.True(Engine.RunUntil(() => (bool)Private(Ground, "batsmanMadeShot"), 2));
        // After the shot, EnableRun makes the run button live. A tap calls a run, a second tap is
        // refused, and takeRun clears within 1.1 s.
        Model.EnableRun(true);
        var bat = View<BatControlView>("06_BatControls");
        Tap(bat.RunBtn);
        Assert.True((bool)Private(Ground, "takeRun"));
        Assert.False(bat.RunBtn.Tap());
        Engine.Run(1.1f);
        Assert.False((bool)Private(Ground, "takeRun"));
    }

    [Fact]
    public void TheComputerBatsmanPicksAShotForTheUsersBall()
    {
        // The user bowls with bowler 8, so the computer batsman has to choose a shot itself;
        // shotPlayed must not stay empty.
        UserBowls(8);
        Engine.Run(0.6f);
        Key(KeyCode.S);
        RunUpEvents();
        Assert.True(Engine.RunUntil(() => (bool)Private(Ground, "batsmanTriggeredShot"), 3));
        Assert.NotEqual("", (string)Private(Ground, "shotPlayed"));
    }
}
