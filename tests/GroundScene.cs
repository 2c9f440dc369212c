/*
 * Builds the Ground scene in memory for the match tests and loads it. Build sets the script order
 * and creates DummyView with the team data, the cameras, each named mark and player at fixed
 * coordinates, and the ball that carries GroundController, wired to six of the cameras. Views then
 * adds the model and the views under the UI container, and Prefabs registers templates for later
 * loads. Every object is made through Obj, so a path that already exists is reused and only its
 * last object is moved. Open registers Ground and a bare MainMenu, loads Ground, then sets who
 * bats first.
 */
using System;
using UnityEngine;

/// <summary>
/// The Ground scene: the ground's marks and players (the names GroundController looks up), the ball
/// with GroundController, the cameras, "UIModel" with GameModel, the in-match views under
/// "UIContainer", the loading screen and DummyView, which sets up a quick-play match from the data
/// file. Prefabs that Resources.Load must return are registered. Art is blank: every object carries a
/// plain renderer, and the players an animation of placeholder clips.
/// </summary>
public static class GroundScene
{
    private static readonly Type Toggle = typeof(UIStateToggleBtn);
    private static readonly string[] TwoStates = { "State 0", "State 1" };
    /// <summary>
    /// Set by Build on each load so that tests and GroundController can be given the cameras
    /// without a search.
    /// </summary>
    public static Camera main, intro, preview, umpire, closeUp, left, right;

    /// <summary>An object at the path (parents made as needed), with a renderer unless it is a plain node.</summary>
    public static GameObject Obj(string path, float x = 0, float y = 0, float z = 0)
    {
        // Each part is looked up before it is made: the first among root objects, the rest among
        // the previous object's children. If several children share the name, the last one wins.
        string[] parts = path.Split('/');
        Transform parent = null;
        GameObject go = null;
        for (int i = 0; i < parts.Length; i++)
        {
            go = null;
            if (parent == null) go = Engine.SceneObjects().Find(o => o.name == parts[i] && o.transform.parent == null);
            else foreach (Transform child in parent) if (child.gameObject.name == parts[i]) go = child.gameObject;
            if (go == null)
            {
                // Every object this creates, parents included, gets a Renderer; an object that was
                // found is left as it was.
                go = Scenes.Child(parts[i], parent?.gameObject);
                go.AddComponent<Renderer>();
            }
            parent = go.transform;
        }
        // Only the last object is placed, in world space. Calling Obj again on an existing path
        // without coordinates moves it back to the origin.
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A player: animation on the root, a skin, a ball in hand and a shadow reference.</summary>
    private static GameObject Player(string path, string skin, float x, float z, string shadowRef = "Armature/Bone/hip/spin/ShadowRef")
    {
        // The root stands on the ground at (x, 0, z). The skin, the Sphere at height 1 and the
        // shadow reference are made through Obj, so all three share one Armature node.
        GameObject root = Obj(path, x, 0, z);
        root.AddComponent<Animation>();
        Obj(path + "/Armature/" + skin, x, 0, z).AddComponent<SkinnedMeshRenderer>();
        Obj(path + "/Armature/Sphere", x, 1, z);
        Obj(path + "/" + shadowRef, x, 1, z);
        return root;
    }

    private static Camera NewCamera(string name, float x, float y, float z)
    {
        GameObject go = Obj(name, x, y, z);
        return go.AddComponent<Camera>();
    }

    public static void Build()
    {
        // The project's script execution order: the data harness first, the views, then the ball and the match model.
        Engine.executionOrder["DummyView"] = -100;
        Engine.executionOrder["GroundController"] = 50;
        Engine.executionOrder["GameModel"] = 100;
        var dummy = Scenes.Child("DummyView", null).AddComponent<DummyView>();
        dummy.xmlAsset = Scenes.Teams();
        Scenes.GuiCamera();
        // A SoundController is created only while CONTROLLER.sndController is null.
        if (CONTROLLER.sndController == null) Scenes.Child("SoundController", null).AddComponent<SoundController>();

        main = NewCamera("Main Camera", 0, 6.8f, -60);
        // The main camera sits at z -60, beyond Stump2 at -10, and is set as Camera.main.
        Camera.main = main;
        intro = NewCamera("IntroCamera", 0, 10, -40);
        preview = NewCamera("PreviewCamera", 0, 80, 0);
        umpire = NewCamera("UmpireCamera", 0, 2, -12);
        closeUp = NewCamera("CloseUpCamera", 0, 2, 12);
        left = NewCamera("LeftSideCamera", -30, 5, 0);
        right = NewCamera("RightSideCamera", 30, 5, 0);

        // These marks only need to exist under their names, so they stay at the origin.
        foreach (string name in new[] { "Outfield", "Pitch", "Exterior", "Fence", "Skybox", "Crowds", "Stadium", "GroundCenterPoint" })
            Obj(name);
        // The pitch runs along z. The batting end is near z 9.5 with Stump1 at 10, the bowling end
        // near -9 with Stump2 at -10, and the right- and left-handed marks mirror each other in x.
        Obj("BatsmanRefPoint", 0.5f, 1, 9.5f);
        Obj("BallRayCastReference", 0, 1, -9);
        Obj("BallOrigin", 0.3f, 2.2f, -9);
        Obj("BowlingSpot", 0, 0, 7).AddComponent<BowlingSpot>();
        Obj("BallTimingOrigin", 0, 1, -9);
        Obj("BallTimingFirstBounce", 0, 0, 6);
        Obj("BallCatchingSpot", 0, 0, 12);
        Obj("BallSpotAtCreaseLine", 0, 0.5f, 8.8f);
        Obj("BallSpotAtStump", 0, 0.5f, 10);
        // The body and stump colliders all share the batsman's spot at (0, 0.5, 9.5).
        foreach (string name in new[] { "LeftLowerLeg", "RightLowerLeg", "LeftUpperLeg", "RightUpperLeg", "LeftShoe", "RightShoe", "UpperBody", "Stump1Collider", "Stump2Collider", "Board" })
            Obj(name, 0, 0.5f, 9.5f);

        Player("Batsman", "batsman", 0.5f, 9.5f);
        Obj("Batsman/Armature/Bone/hand.r/hip.001/BatCollider", 0.5f, 1, 9);
        Player("Runner", "batsman", 1, -9);
        Obj("RHBatsmanMaxBowlLimit", 0.5f, 0, 8); Obj("RHBatsmanMinBowlLimit", -0.5f, 0, 3);
        Obj("LHBatsmanMaxBowlLimit", -0.5f, 0, 8); Obj("LHBatsmanMinBowlLimit", 0.5f, 0, 3);
        Obj("LHBatsmanInitSpot", -0.5f, 0, 9.5f);
        Obj("ShotActivationMinLimit", 0, 0, 2); Obj("ShotActivationMaxLimit", 0, 0, 8);
        Obj("RHBatsmanBackwardLimit", 0.2f, 0, 9.5f); Obj("RHBatsmanForwardLimit", 1.2f, 0, 9.5f);
        Obj("LHBatsmanBackwardLimit", -0.2f, 0, 9.5f); Obj("LHBatsmanForwardLimit", -1.2f, 0, 9.5f);
        Obj("RHBMaxWideLimit", 1.5f, 0, 10); Obj("RHBMinWideLimit", -1.5f, 0, 10);
        Obj("LHBMaxWideLimit", -1.5f, 0, 10); Obj("LHBMinWideLimit", 1.5f, 0, 10);

        // Both bowlers carry a BowlerController; the fast one starts further back, at z -25
        // against -15.
        GameObject fast = Player("FastBowler", "Bowler", 0, -25);
        fast.AddComponent<BowlerController>();
        GameObject spin = Player("SpinBowler", "Bowler", 0, -15);
        spin.AddComponent<BowlerController>();
        Obj("HideBowlingInterface", 0, 0, -12);
        Obj("UserBowlingMinLimit", -1, 0, 2); Obj("UserBowlingMaxLimit", 1, 0, 8);

        // Ten fielders stand on a circle of radius 30, one every π/5: fielder 5, at angle π,
        // stands at (0, -30), and fielder 10, at 2π, at (0, 30). Only fielders 1 to 9 get a chase
        // point and a shadow.
        for (int i = 1; i <= 10; i++)
        {
            double a = i * Math.PI / 5;
            Player("Fielders/Fielder" + i, "Fielder", (float)(30 * Math.Sin(a)), (float)(30 * Math.Cos(a)));
            if (i < 10) Obj("FielderChasePoint" + i, (float)(30 * Math.Sin(a)), 0, (float)(30 * Math.Cos(a)));
            if (i < 10) Obj("FielderShadow" + i);
        }
        // Ten field settings of nine spots each lie on a radius-25 circle. Each setting is turned
        // a further 0.3 × π/5, so setting 1's first spot sits at angle 1.3π/5.
        for (int n = 1; n <= 10; n++)
            for (int i = 1; i <= 9; i++)
            {
                double a = (i + n * 0.3) * Math.PI / 5;
                Obj("FieldRestriction" + n + "_Fielder" + i, (float)(25 * Math.Sin(a)), 0, (float)(25 * Math.Cos(a)));
            }
        Obj("Fielder10FastInit", 2, 0, -15); Obj("Fielder10SpinInit", 2, 0, -12);
        Obj("SlipFielderSpotForRHBSpin", -2, 0, 13); Obj("SlipFielder2SpotForRHBSpin", -3, 0, 13);

        // The keeper's shadow reference hangs directly under the hip rather than under the spine
        // node, so its path is passed in.
        Player("WicketKeeper", "Wicket_keeper_", 0, 13, "Armature/Bone/hip/ShadowRef");
        Obj("WicketKeeperInitPos4RHBFast", -0.5f, 0, 14); Obj("WicketKeeperInitPos4LHBFast", 0.5f, 0, 14);
        Obj("WicketKeeperInitPos4RHBSpin", -0.5f, 0, 11); Obj("WicketKeeperInitPos4LHBSpin", 0.5f, 0, 11);
        // There are three stumping positions each for the keeper and a fielder, at z 10.5 and
        // -10.5.
        foreach (string side in new[] { "Straight", "LegSide", "OffSide" })
        {
            Obj("WicketKeeper" + side + "BallStumpingPos", 0, 0, 10.5f);
            Obj("Fielder" + side + "BallStumpingPos", 0, 0, -10.5f);
        }
        foreach (string name in new[] { "RHBNonStickerRunningSpot", "RHBStickerRunningSpot", "RunnerStickerRunningSpot", "RunnerNonStickerRunningSpot" })
            Obj(name, 1, 0, 0);
        Obj("NonStickerNearCreaseSpot", 1, 0, -8.8f); Obj("StickerNearCreaseSpot", 1, 0, 8.8f);
        Obj("NonStickerReachSpot", 1, 0, -9.5f); Obj("StickerReachSpot", 1, 0, 9.5f);
        Obj("Stump1", 0, 0, 10).AddComponent<Animation>();
        Obj("Stump2", 0, 0, -10).AddComponent<Animation>();
        Obj("Stump1Crease", 0, 0, 8.8f); Obj("Stump2Crease", 0, 0, -8.8f);
        Obj("Stump1Spot", 0, 0, 10); Obj("Stump2Spot", 0, 0, -10);
        Obj("OutOfPitch", 0, 0, 30);
        Player("MainUmpire", "umpire", 0, -12);
        Player("SideUmpire", "umpire", 25, 9);
        Obj("UmpireLeftSideSpot", -3, 0, -12); Obj("UmpireRightSideSpot", 3, 0, -12);
        Obj("SideUmpireCameraSpot", 25, 2, 9);
        Obj("IntroCameraPivot");
        foreach (string name in new[] { "BowlerShadow", "WicketKeeperShadow", "BatsmanShadow", "RunnerShadow", "MainUmpireShadow", "SideUmpireShadow", "BallShadow" })
            Obj(name);
        GameObject shadows = Obj("ShadowHolder");
        // Each object whose name ends in "Shadow" or starts with "FielderShadow" is moved under
        // ShadowHolder; the second test catches the fielder shadows, whose names end in a number.
        foreach (GameObject go in Engine.SceneObjects())
            if (go.name.EndsWith("Shadow") || go.name.StartsWith("FielderShadow")) go.transform.parent = shadows.transform;

        // The ball starts on BallOrigin's spot, and Obj reuses it as the parent of its ShadowRef.
        GameObject ball = Obj("Ball", 0.3f, 2.2f, -9);
        Obj("Ball/ShadowRef", 0.3f, 2.2f, -9);
        var controller = ball.AddComponent<GroundController>();
        controller.introCamera = intro;
        controller.previewCamera = preview;
        controller.umpireCamera = umpire;
        controller.closeUpCamera = closeUp;
        controller.leftSideCamera = left;
        controller.rightSideCamera = right;

        // The views come after the ball because the bowling controls are given it; the prefabs
        // come last.
        Views(ball);
        Prefabs();
    }

    private static void Views(GameObject ball)
    {
        GameObject ui = Scenes.Child("UIContainer", null);
        var model = Scenes.Child("UIModel", null).AddComponent<GameModel>();
        model.skipText = Scenes.Text("SkipText", model.gameObject);
        model.fadeTime = 0.5f;
        // After the view name and its parent, the arguments pair a field name with a count, a
        // component type or a list of state names. The batting card's highlight buttons have a
        // third state, "active", which the bowling card's lack.
        ViewFiller.View<BattingScoreCardView>("01_BattingScoreCard", ui, "GameObject", Toggle, "SplitLines", 2,
            "batsman", 11, "batsman.HighlightBtn", new[] { "State 0", "State 1", "active" });
        ViewFiller.View<BowlingScoreCardView>("02_BowlingScoreCard", ui, "GameObject", Toggle, "SplitLines", 2,
            "bowler", 11, "bowler.HighlightBtn", TwoStates);
        ViewFiller.View<ScoreCardView>("03_ScoreCard", ui, "GameObject", Toggle, "BallTexts", 6);
        ViewFiller.View<PreviewView>("04_Preview", ui, "GameObject", Toggle, "FielderDots", 11);
        var bowl = ViewFiller.View<BowlControlView>("05_BowlingControls", ui, "GameObject", Toggle, "BaseObject", 2, "SpeedMeter", 15);
        // The bowling controls are handed the ball object itself.
        bowl.BallGO = ball;
        ViewFiller.View<BatControlView>("06_BatControls", ui, "RunBtn", TwoStates, "ShotBtn", TwoStates);
        ViewFiller.View<AnimationView>("07_Animation", ui, "animObj", new[] { "State 0", "State 1", "State 2", "State 3", "State 4" });
        ViewFiller.View<TargetView>("08_Target", ui, "GameObject", Toggle);
        ViewFiller.View<GamePauseView>("09_GamePause", ui, "GameObject", Toggle, "NavigationBtns", 5, "NavigationBtns[]", typeof(UIButton),
            "NavigationTxts", 5, "CheckBox", new[] { "Enabled", "Disabled" });
        ViewFiller.View<GameOverView>("10_GameOver", ui, "GameObject", Toggle, "ContinueBtn", typeof(UIButton));
        ViewFiller.View<GameControlView>("11_GameControl", ui);
        ViewFiller.View<BatsmanInfoView>("12_BatsmanInfo", ui, "GameObject", Toggle);
        ViewFiller.View<BatsmanRecordView>("13_BatsmanRecord", ui, "GameObject", Toggle);
        // The preload screen is made by Scenes.Preload, not by ViewFiller.
        Scenes.Preload("14_Preload");
        ViewFiller.View<FadeView>("15_Fade", ui);
        ViewFiller.View<TutorialModeView>("16_TutorialMode", ui, "GameObject", Toggle, "TutorialOffBG", new[] { "On", "Off" });
    }

    private static void Prefabs()
    {
        // The entry and exit templates each get an Animation and a child under Armature before
        // being made into prefabs and registered by name for Resources.Load.
        GameObject entry = Obj("BatsmanEntry");
        entry.AddComponent<Animation>();
        Obj("BatsmanEntry/Armature/batsman");
        Resources.Register("BatsmanEntry", Engine.MakePrefab(entry));
        GameObject exit = Obj("BatsmanExit");
        exit.AddComponent<Animation>();
        Obj("BatsmanExit/Armature/Bone");
        Resources.Register("BatsmanExit", Engine.MakePrefab(exit));
        // The AR build instantiates these two, which is why the AR test looks for
        // "ARCamera(Clone)" and "ImageTarget(Clone)".
        Resources.Register("ARCamera", Engine.MakePrefab(Obj("ARCamera")));
        Resources.Register("ImageTarget", Engine.MakePrefab(Obj("ImageTarget")));
    }

    /// <summary>Plays the Ground scene, set up by DummyView: the user's team 4 against team 3, five overs.</summary>
    public static void Open(int meFirstBatting = 1)
    {
        // Both scenes are registered before loading, so a later move to MainMenu, as after the
        // game-over page, finds a scene holding only a MenuModel object.
        Engine.RegisterScene("Ground", Build);
        Engine.RegisterScene("MainMenu", () => Scenes.Child("MenuModel", null));
        Engine.LoadScene("Ground");
        // meFirstBatting is set after LoadScene returns, and the shown callers advance frames only
        // after Open; 0 means the user's side bowls first.
        CONTROLLER.meFirstBatting = meFirstBatting;
    }
}
