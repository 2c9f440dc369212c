/*
 * Checks features around the match rather than single shots: the batting hints, the fade that
 * covers the move from the intro to the score cards, the AR and standard scene setups, and the
 * Facebook post after three fours in a row. Each test reads state from scene objects, views or the
 * recorded Graph requests.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class FeatureTests : MatchTest
{
    private static GroundController Ground => GroundController.instance;

    [Fact]
    public void TheBattingHintsSlideInTurnAsTheBallComes()
    {
        ToFirstBall();
        var tutorial = View<TutorialModeView>("16_TutorialMode");
        // Once action reaches 1, the position hint shows (flag2 is 1) at Screen.height/2 - 68.
        // Freezing the bowling spot moves on to the angle hint at the same height, and the
        // position handle leaves that height.
        Assert.True(Engine.RunUntil(() => (int)Private(Ground, "action") >= 1, 8));
        Engine.Run(0.2f);
        Assert.Equal(1, tutorial.flag2);
        Assert.Equal(Screen.height / 2 - 68f, tutorial.Bat_MovementHandlePosition.transform.position.y, 2);
        ((GameObject)Private(Ground, "bowler")).GetComponent<BowlerController>().FreezeTheBowlingSpot();
        Engine.Run(0.5f);
        Assert.Equal(2, tutorial.flag2);
        Assert.Equal(Screen.height / 2 - 68f, tutorial.Bat_MovementHandleAngle.transform.position.y, 2);
        Assert.NotEqual(Screen.height / 2 - 68f, tutorial.Bat_MovementHandlePosition.transform.position.y);
    }

    [Fact]
    public void TheFadeCoversTheSwitchFromTheIntroToTheCards()
    {
        // Escape on the intro shows the fade in front at local z 1. The cards appear while alpha
        // is above 0.9, so the switch happens under full cover, and within another second the fade
        // is gone with alpha below 0.1.
        GroundScene.Open();
        Engine.Frame();
        var fade = View<FadeView>("15_Fade");
        Input.TapKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Shown("15_Fade"));
        Assert.Equal(1f, fade.transform.localPosition.z);
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 1));
        Assert.True(fade.fade.alpha > 0.9f);
        Assert.True(Engine.RunUntil(() => !Shown("15_Fade"), 1));
        Assert.True(fade.fade.alpha < 0.1f);
    }

    [Fact]
    public void ARModeSetsTheStageOnTheMarkerAndSkipsTheIntro()
    {
        // ARModeSelected is set before Open so the build sees it. The pitch and sky are absent,
        // the ImageTarget and ARCamera prefabs are instantiated, the bat collider is widened to
        // 1.5 and fielder skins keep updating off screen.
        CONTROLLER.ARModeSelected = 1;
        GroundScene.Open();
        Assert.Null(GameObject.Find("Pitch"));
        Assert.Null(GameObject.Find("Skybox"));
        Assert.NotNull(GameObject.Find("ImageTarget(Clone)"));
        Assert.NotNull(GameObject.Find("ARCamera(Clone)"));
        Assert.Equal(1.5f, GameObject.Find("BatCollider").transform.localScale.x);
        var skin = GameObject.Find("/Fielders/Fielder3/Armature/Fielder").GetComponent<SkinnedMeshRenderer>();
        Assert.True(skin.updateWhenOffscreen);
        Engine.Frame();
        // After one frame, no object named Striker exists. The cards come up with the intro camera
        // left disabled, and the stadium is kept.
        Assert.Null(GameObject.Find("Striker"));
        Assert.True(Engine.RunUntil(() => Shown("01_BattingScoreCard"), 2));
        Assert.False(GroundScene.intro.enabled);
        Assert.NotNull(GameObject.Find("Stadium"));
    }

    [Fact]
    public void StandardModeShowsTheWholeGround()
    {
        GroundScene.Open();
        Assert.NotNull(GameObject.Find("Pitch"));
        Assert.NotNull(GameObject.Find("Outfield"));
        Assert.Null(GameObject.Find("ImageTarget(Clone)"));
    }

    [Theory]
    [InlineData(true, true, 1)]
    [InlineData(false, true, 0)]
    [InlineData(true, false, 0)]
    public void ThreeFoursInARowArePostedOnlyOnlineAndWhenAllowed(bool online, bool allowed, int posts)
    {
        // Reachability is set only for the online case, and postToFB is set for every case before
        // the match starts.
        if (online) Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        CONTROLLER.postToFB = allowed;
        ToFirstBall();
        // A successful Graph response carrying a name is what fills the model's username.
        FacebookAndroidManager.RaiseGraphRequestDidSucceed(new Hashtable { { "name", "Sam" } });
        for (int i = 0; i < 3; i++)
        {
            Ball(4, boundary: true);
            UntilNextBall(5);
        }
        Assert.Equal(3, Striker.ContinousFours);
        Assert.Equal("Sam", Private(Model, "username"));
        // Posts are counted after a dot ball follows the three fours. There is one "me/feed" POST
        // whose name mentions fours, and only when the game is both online and allowed to post.
        // The "me" request count depends on postToFB alone.
        Ball(0);
        var feed = FacebookAndroid.requests.FindAll(r => r.path == "me/feed");
        Assert.Equal(posts, feed.Count);
        if (posts > 0)
        {
            Assert.Equal("POST", feed[0].httpMethod);
            Assert.Contains("fours", feed[0].parameters["name"]);
        }
        Assert.Equal(allowed ? 1 : 0, FacebookAndroid.requests.FindAll(r => r.path == "me").Count);
    }
}
