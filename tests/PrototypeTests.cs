/*
 * Tests for the ball-and-bat prototype scripts, the animation check scripts and a few small scene
 * helpers. Each test registers a scene, loads it and steps frames with Engine. The three
 * prototypes share the scene built by PrototypeScene, whose addScript callback puts the script
 * under test on Ball after every other named object has been created. KeysThroughADelivery plays
 * one delivery by keys and checks the script's private action value, flags and animations along
 * the way. The tests for both r and s reuse it with their own clip names.
 */
using UnityEngine;
using Xunit;

public class PrototypeTests : Player
{
    /// <summary>
    /// The object is looked up by name on every call, so this reads the Animation in whichever
    /// scene is loaded at the time.
    /// </summary>
    private static Animation Anim(string name) => GameObject.Find(name).animation;

    /// <summary>The scene of the ball-and-bat prototypes: the marks, players and camera they look up.</summary>
    private static void PrototypeScene(System.Action<GameObject> addScript)
    {
        Engine.RegisterScene("Prototype", () =>
        {
            // Camera.main is assigned directly, and BowlingController's test later expects this
            // camera to start at z -60 and move.
            Camera.main = GroundScene.Obj("Main Camera", 0, 10, -60).AddComponent<Camera>();
            GroundScene.Obj("BallShadow"); GroundScene.Obj("BallOrigin", 0.3f, 2.2f, -9);
            GroundScene.Obj("BowlingSpot", 0.2f, 0, 6).AddComponent<BowlingSpot>();
            GroundScene.Obj("BatCollider", 0.5f, 1, 9.5f);
            GroundScene.Obj("Batsman", 0.5f, 0, 9.5f).AddComponent<Animation>();
            GroundScene.Obj("RHBatsmanMaxBowlLimit", 0.5f, 0, 8); GroundScene.Obj("RHBatsmanMinBowlLimit", -0.5f, 0, 5);
            GroundScene.Obj("ShotActivationMinLimit", 0, 0, 2); GroundScene.Obj("ShotActivationMaxLimit", 0, 0, 8);
            GroundScene.Obj("BatsmanMovementLimit", 1.5f, 0, 9.5f);
            GroundScene.Obj("Bowler", 0, 0, -25).AddComponent<Animation>();
            GroundScene.Obj("Bowler/Armature/Sphere", 0, 1.5f, -25);
            GroundScene.Obj("BowlerInitPoint", 0, 0, -25); GroundScene.Obj("BowlerBallReleasePoint", 0, 0, -11);
            GroundScene.Obj("BowlerFinalStayPoint", 0, 0, -5);
            GroundScene.Obj("WicketKeeper", 0, 0, 13).AddComponent<Animation>();
            GroundScene.Obj("GroundCenterPoint");
            GroundScene.Obj("Stump1", 0, 0, 10).AddComponent<Animation>();
            GroundScene.Obj("Stump2", 0, 0, -10).AddComponent<Animation>();
            GroundScene.Obj("OutOfPitch", 0, 0, 30);
            // Ball is created at the same position as BallOrigin, so the start position captured
            // by the tests is also the position that a reset must restore.
            addScript(GroundScene.Obj("Ball", 0.3f, 2.2f, -9));
        });
        Engine.LoadScene("Prototype");
        // The one frame after loading matters: HideObjects' test shows that start-time work has
        // not run after LoadScene alone, only after the first Frame.
        Engine.Frame();
    }

    private static void KeysThroughADelivery(MonoBehaviour script, string idle, string straightDrive)
    {
        Transform ball = script.transform, bowler = GameObject.Find("Bowler").transform;
        Vector3 start = ball.position;
        // Space starts the delivery, which moves the private action value to 2 and starts the
        // bowler's run-up.
        Key(KeyCode.Space);
        Assert.Equal(2, Private(script, "action"));
        Assert.True(Anim("Bowler").IsPlaying("BowlerRunup"));
        Assert.True(Anim("Batsman").IsPlaying(idle.Replace("Idle", "PreIdle")));
        // One second of play moves the bowler forward from his start at z -25.
        Engine.Run(1);
        Assert.True(bowler.position.z > -25);
        Key(KeyCode.Return);
        Assert.Equal(3, Private(script, "action"));
        // DownArrow is held down rather than tapped, so it is still pressed when S is sent; with
        // it, S gives "straightDrive".
        Input.PressKey(KeyCode.DownArrow);
        // The loop waits at most two seconds for canMakeShot, and by then the ball must have moved
        // forward from its start.
        Assert.True(Engine.RunUntil(() => (bool)Private(script, "canMakeShot"), 2));
        Assert.True(ball.position.z > start.z);
        Key(KeyCode.S);
        Assert.Equal("straightDrive", Private(script, "shotPlayed"));
        Assert.True(Engine.RunUntil(() => Anim("Batsman").IsPlaying(straightDrive), 2));
        Input.ReleaseKey(KeyCode.DownArrow);
        // Q resets everything: action goes back to 0, the ball returns to its start and the bowler
        // returns to BowlerInitPoint.
        Key(KeyCode.Q);
        Assert.Equal(0, Private(script, "action"));
        Assert.Equal(start, ball.position);
        Assert.Equal(GameObject.Find("BowlerInitPoint").transform.position, bowler.position);
    }

    [Fact]
    public void TheFirstPrototypeBowlsBatsAndResetsOnItsKeysAndHasAGUIButton()
    {
        PrototypeScene(ball => ball.AddComponent<r>());
        r script = GameObject.Find("Ball").GetComponent<r>();
        // The bowling-spot marker starts with its renderer off.
        Assert.False(GameObject.Find("BowlingSpot").renderer.enabled);
        KeysThroughADelivery(script, "bt3Idle", "bt3StraightDrive");
        GUI.Press("GUI");
        // The GUI press needs a frame before the button's log message appears.
        Engine.Frame();
        Assert.Contains("GUI ...", Debug.messages);
        Key(KeyCode.Space);
        Key(KeyCode.Return);
        float line = (float)Private(script, "bowlingAngle");
        // A Collider is added to BatCollider only so that there is something to pass as the hit;
        // the hit moves action to 4 and leaves bowlingAngle as it was at release.
        script.OnTriggerEnter(GameObject.Find("BatCollider").AddComponent<Collider>());
        Assert.Equal(4, Private(script, "action"));
        Assert.Equal(line, (float)Private(script, "bowlingAngle"));
    }

    [Fact]
    public void TheLaterPrototypePlaysPowerShotsWithShift()
    {
        PrototypeScene(ball =>
        {
            s script = ball.AddComponent<s>();
            // s has no scene file here, so both side cameras are assigned inside the callback,
            // before the scene finishes building.
            script.rightSideCamera = GroundScene.Obj("RightSideCamera").AddComponent<Camera>();
            script.leftSideCamera = GroundScene.Obj("LeftSideCamera").AddComponent<Camera>();
        });
        s proto = GameObject.Find("Ball").GetComponent<s>();
        Assert.False(proto.rightSideCamera.enabled);
        KeysThroughADelivery(proto, "bt6Idle", "bt6StraightDrive");
        // A shot played without Shift leaves powerShot false.
        Assert.False((bool)Private(proto, "powerShot"));
        Key(KeyCode.Space);
        Key(KeyCode.Return);
        // LeftShift is pressed and never released, so it is still held when S is sent and
        // powerShot becomes true.
        Input.PressKey(KeyCode.LeftShift);
        Assert.True(Engine.RunUntil(() => (bool)Private(proto, "canMakeShot"), 2));
        Key(KeyCode.S);
        Assert.True((bool)Private(proto, "powerShot"));
        // Q resets the delivery before the next one is bowled for the bat-hit check.
        Key(KeyCode.Q);
        Key(KeyCode.Space);
        Key(KeyCode.Return);
        float line = (float)Private(proto, "bowlingAngle");
        proto.OnTriggerEnter(GameObject.Find("BatCollider").AddComponent<Collider>());
        Assert.Equal(line, (float)Private(proto, "bowlingAngle"));
    }

    [Fact]
    public void TheBowlingPrototypeRunsUpReleasesResetsAndHasAGUIButton()
    {
        PrototypeScene(ball => ball.AddComponent<BowlingController>());
        Transform ball = GameObject.Find("Ball").transform, bowler = GameObject.Find("Bowler").transform;
        Vector3 start = ball.position;
        Key(KeyCode.Space);
        Engine.Run(1);
        Assert.True(bowler.position.z > -25);
        // The camera begins at z -60 and must move forward past -56 during the run-up.
        Assert.True(Camera.main.transform.position.z > -56);
        Key(KeyCode.Return);
        Engine.Run(0.3f);
        // Within 0.3 seconds of Return the ball must have travelled more than 3 units forward.
        Assert.True(ball.position.z > start.z + 3);
        Key(KeyCode.Q);
        Assert.Equal(start, ball.position);
        // After the reset the camera is at (0, 6.8, -56), which is not where the scene placed it.
        Assert.Equal(new Vector3(0, 6.8f, -56), Camera.main.transform.position);
        GUI.Press("GUI");
        Engine.Frame();
        Assert.Contains("GUI ...", Debug.messages);
    }

    /// <summary>
    /// Builds a scene with one "Model" object that has an Animation and then T, steps a frame and
    /// returns that Animation.
    /// </summary>
    private static Animation Animated<T>() where T : MonoBehaviour, new()
    {
        Engine.RegisterScene("Animated", () =>
        {
            var go = new GameObject("Model");
            go.AddComponent<Animation>();
            go.AddComponent<T>();
        });
        Engine.LoadScene("Animated");
        Engine.Frame();
        return GameObject.Find("Model").animation;
    }

    [Fact]
    public void TheKeyCheckCrossFadesToAShotThenIdle()
    {
        Animation anim = Animated<KeyController>();
        Key(KeyCode.Alpha9);
        Assert.True(anim.IsPlaying("hookShot"));
        Assert.False(anim.IsPlaying("idle"));
        // Waiting one clip length lets the hook shot finish so that idle is playing again.
        Engine.Run(Animation.clipLength);
        Assert.True(anim.IsPlaying("idle"));
    }

    [Fact]
    public void TheCrossFadeCheckStrikesWhenPushedUp()
    {
        Animation anim = Animated<AnimationCrossFade>();
        Assert.True(anim.IsPlaying("idle"));
        // A Vertical axis of 0.5 is enough to cross-fade from idle to strike.
        Input.SetAxis("Vertical", 0.5f);
        Engine.Frame();
        Assert.True(anim.IsPlaying("strike"));
        Assert.False(anim.IsPlaying("idle"));
    }

    [Fact]
    public void TheLayerCheckRunsOrWalksAndFieldsThenThrowsOnItsOwnLayer()
    {
        Animation anim = Animated<AnimationLayer>();
        Assert.True(anim.IsPlaying("walk"));
        Input.SetAxis("Vertical", 1);
        Input.PressButton("Fire1");
        Engine.Frame();
        Assert.True(anim.IsPlaying("run"));
        Assert.True(anim.IsPlaying("runAndFieldForward"));
        // After one clip length, throw plays while run keeps playing, so the two are on separate
        // layers.
        Engine.Run(Animation.clipLength);
        Assert.True(anim.IsPlaying("throw"));
        Assert.True(anim.IsPlaying("run"));
    }

    [Fact]
    public void TheExperimentBouncesLowerAndLower()
    {
        Engine.RegisterScene("Bounce", () => new GameObject("Bouncer").AddComponent<Experiments>());
        Engine.LoadScene("Bounce");
        Transform t = GameObject.Find("Bouncer").transform;
        // Each call steps 30 frames and returns the highest y seen; top starts at 0, so a window
        // that stays below zero reports 0.
        float First() { float top = 0; for (int i = 0; i < 30; i++) { Engine.Frame(); top = System.Math.Max(top, t.position.y); } return top; }
        float first = First();
        // The first peak must be between 1.5 and 2 units high.
        Assert.InRange(first, 1.5f, 2f);
        // The 60 extra windows step 1800 frames before the last peak is measured, and that peak
        // must be under half the first.
        for (int i = 0; i < 60; i++) First();
        Assert.True(First() < first / 2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FollowTransformFollowsItsTargetAndItsFacingWhenAsked(bool faceForward)
    {
        Engine.RegisterScene("Follow", () =>
        {
            var target = new GameObject("Target");
            var follower = new GameObject("Follower").AddComponent<FollowTransform>();
            follower.targetTransform = target.transform;
            follower.faceForward = faceForward;
        });
        Engine.LoadScene("Follow");
        Transform target = GameObject.Find("Target").transform, follower = GameObject.Find("Follower").transform;
        target.position = new Vector3(3, 0, 4);
        target.eulerAngles = new Vector3(0, 90, 0);
        Engine.Frame();
        Assert.Equal(target.position, follower.position);
        // The target is turned to a yaw of 90; the follower copies it only when faceForward is set
        // and otherwise stays at 0, compared to two decimal places.
        Assert.Equal(faceForward ? 90f : 0f, follower.eulerAngles.y, 2);
    }

    [Fact]
    public void HideObjectsHidesItsGrandchildrenAtStart()
    {
        Engine.RegisterScene("Hide", () =>
        {
            GroundScene.Obj("Root/Child/GrandChild");
            // HideObjects goes on Root, two levels above the object it must hide.
            GameObject.Find("Root").AddComponent<HideObjects>();
        });
        Engine.LoadScene("Hide");
        Assert.True(GameObject.Find("Root/Child/GrandChild").renderer.enabled);
        Engine.Frame();
        Assert.False(GameObject.Find("Root/Child/GrandChild").renderer.enabled);
        // Only the grandchild is hidden; the child's renderer stays on.
        Assert.True(GameObject.Find("Root/Child").renderer.enabled);
    }
}
