/*
 * Works out where a struck ball goes and drives the cameras, waits and boundary scoring around
 * each delivery. BallTiming turns the shot name into a bearing, speed, carry and arc, and places
 * the first-bounce and catching markers. FixBallCatchingSpot keeps the catching marker inside the
 * ground. The waiting methods advance action through 1 and 2, and ReleaseTheBall sets it to 3.
 * LookForMainCameraTopDownView and ScanForBoundaryOrSix work from the ball's current position and
 * a set of one-shot flags (cameraToKeeper, mainCameraOnTopDownView, ballOnboundaryLine,
 * ballBoundaryReflection, ballOverTheFence), which must be false again before the next ball for
 * their branches to fire.
 */
using UnityEngine;

#pragma warning disable 108
#pragma warning disable 114
public partial class GroundController : MonoBehaviour
{
    /// <summary>
    /// Sets ballAngle (degrees, measured from +x toward +z in the ground plane) from shotPlayed. It
    /// then sets horizontalSpeed, carry (ballTimingFirstBounceDistance), arc height and the rate
    /// the arc angle turns, and moves the first-bounce and catching markers. A shot name that
    /// matches no branch leaves ballAngle at whatever value it already held. Integer Random.Range
    /// excludes its upper bound, so the spreads below reach one less than their written maximum.
    /// </summary>
    public virtual void BallTiming()
    {
        if (this.shotPlayed == "hookShot")
        {
            // The integer Range gives -20..19, so a hook leaves between 0 and 39 degrees.
            this.ballAngle = 20 + UnityEngine.Random.Range(-20, 20);
        }
        else
        {
            if (this.shotPlayed == "legGlance" || this.shotPlayed == "legGlanceYorkerLength" || this.shotPlayed == "sweep" || this.shotPlayed == "paddleSweep" || this.shotPlayed == "powerfulSweepShot")
            {
                // && binds tighter than ||, so powerfulSweepShot takes the fine 0..29 bearing
                // whatever squareLegGlance is, while glances need squareLegGlance set. Plain
                // sweeps and paddle sweeps fall to the 40..69 bearing.
                if ((this.shotPlayed == "legGlance" || this.shotPlayed == "legGlanceYorkerLength") && this.squareLegGlance == true || this.shotPlayed == "powerfulSweepShot")
                {
                    this.ballAngle = 15 + UnityEngine.Random.Range(-15, 15);
                }
                else
                {
                    this.ballAngle = 55 + UnityEngine.Random.Range(-15, 15);
                }
            }
            else
            {
                if (this.shotPlayed == "lateCut" || this.shotPlayed == "reverseSweep" || this.shotPlayed == "lateCutLowHeight")
                {
                    this.ballAngle = 120 + UnityEngine.Random.Range(-15, 15);
                }
                else
                {
                    if (this.shotPlayed == "squareCut")
                    {
                        this.ballAngle = 150 + UnityEngine.Random.Range(-15, 15);
                    }
                    else
                    {
                        if (this.shotPlayed == "squareDrive" || this.shotPlayed == "lateSquareDrive" || this.shotPlayed == "frontFootOffDrive")
                        {
                            this.ballAngle = 180 + UnityEngine.Random.Range(-15, 15);
                        }
                        else
                        {
                            if (this.shotPlayed == "coverDrive" || this.shotPlayed == "insideOutCoverDrive" || this.shotPlayed == "extraCoverDrive")
                            {
                                this.ballAngle = 210 + UnityEngine.Random.Range(-15, 15);
                            }
                            else
                            {
                                if (this.shotPlayed == "offDrive" || this.shotPlayed == "backFootOffDrive" || this.shotPlayed == "loftOffSide")
                                {
                                    this.ballAngle = 240 + UnityEngine.Random.Range(-15, 15);
                                }
                                else
                                {
                                    if (this.shotPlayed == "straightDrive" || this.shotPlayed == "backFootStraightDrive" || this.shotPlayed == "loftStraight" || this.shotPlayed == "defense" || this.shotPlayed == "backFootDefenseHighBall" || this.shotPlayed == "frontFootOffSideDefense")
                                    {
                                        this.ballAngle = 270 + UnityEngine.Random.Range(-15, 15);
                                    }
                                    else
                                    {
                                        if (this.shotPlayed == "pullShot" || this.shotPlayed == "lowPullShot")
                                        {
                                            // The pull family spans 322..359, so it never wraps
                                            // past 360 before mirroring.
                                            this.ballAngle = 341 + UnityEngine.Random.Range(-19, 19);
                                        }
                                        else
                                        {
                                            if (this.shotPlayed == "onDrive" || this.shotPlayed == "backFootOnDrive" || this.shotPlayed == "loftLegSide")
                                            {
                                                this.ballAngle = 303 + UnityEngine.Random.Range(-19, 19);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Left-handers mirror the bearing about the 90/270 line (x becomes -x). For example, a
        // hook at 20 becomes 180 - 20 + 360 = 520, and 520 % 360 = 160. Adding 360 keeps the value
        // positive before the modulo, since every right-handed bearing above is below 360.
        if (this.currentBatsmanHand == "left")
        {
            this.ballAngle = 180 - this.ballAngle + 360;
            this.ballAngle %= 360;
        }
        // Defensive shots roll slowly. The integer Range(-1, 1) is -1 or 0, so the speed is 4 or
        // 5. The carry is three times the bat contact height, and the arc starts at 270 with 90
        // degrees to sweep. Example: contact height 1, carry 3, speed 5 gives 90 / 3 * 5 = 150
        // degrees per second.
        if (this.shotPlayed == "defense" || this.shotPlayed == "backFootDefenseHighBall" || this.shotPlayed == "frontFootOffSideDefense")
        {
            this.horizontalSpeed = 5 + UnityEngine.Random.Range(-1, 1);
            this.ballProjectileAngle = 270;
            this.ballProjectileHeight = this.ballBatMeetingHeight;
            this.ballTimingFirstBounceDistance = this.ballBatMeetingHeight * 3;
            this.ballProjectileAnglePerSecond = 90 / this.ballTimingFirstBounceDistance * this.horizontalSpeed;
        }
        else
        {
            // Non-power, non-defensive shots go along the ground at speed 15..24, with a carry ten
            // times the contact height.
            if (this.powerShot == false)
            {
                if (this.interfaceConnector != null)
                {
                    this.interfaceConnector.PlayGameSound("Beaten");
                }
                this.horizontalSpeed = 15 + UnityEngine.Random.Range(0, 10);
                this.ballProjectileAngle = 270;
                this.ballProjectileHeight = this.ballBatMeetingHeight;
                this.ballTimingFirstBounceDistance = this.ballBatMeetingHeight * 10;
                this.ballProjectileAnglePerSecond = 90 / this.ballTimingFirstBounceDistance * this.horizontalSpeed;
            }
            else if (this.powerShot == true)
            {
                if (this.interfaceConnector != null)
                {
                    this.interfaceConnector.PlayGameSound("Beaten");
                }
                // Power comes from the striker's ConfidenceVal. For the player's own team the
                // carry is power * 4 plus 25..29, so a power of 5 carries 20 + 27 = 47.
                float power = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal;
                if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
                {
                    this.ballTimingFirstBounceDistance = power * 4 + UnityEngine.Random.Range(25, 30);
                }
                else
                {
                    // In slog overs the opponent's power is forced to 8 or 9, so the carry is
                    // 65..74. For example, 9 * 5 + 27 = 72. Outside slog overs the carry is power
                    // * 5 plus 10..29.
                    if (CONTROLLER.SlogOvers == true)
                    {
                        power = UnityEngine.Random.Range(8, 10);
                        this.ballTimingFirstBounceDistance = power * 5 + UnityEngine.Random.Range(25, 30);
                    }
                    else
                    {
                        this.ballTimingFirstBounceDistance = power * 5 + UnityEngine.Random.Range(10, 30);
                    }
                }
                // This runs after the slog-over branch, so speed also uses the overridden power.
                this.horizontalSpeed = power + 15;
                // The peak height is the carry divided by 5, 6 or 7, since integer Range(-1, 2)
                // gives -1..1. Example: a carry of 48 over 6 gives a height of 8.
                this.ballProjectileHeight = this.ballTimingFirstBounceDistance / (6 + UnityEngine.Random.Range(-1, 2));
                // The launch angle is asin(contact height / peak height), in degrees. Contact
                // height 1 over peak 8 gives about 7.2, so the arc starts at 187.2. The ratio must
                // stay within 1 for Asin to give a number.
                float launchAngle = UnityEngine.Mathf.Asin(this.ballBatMeetingHeight / this.ballProjectileHeight) * this.RAD2DEG;
                this.ballProjectileAngle = 180 + launchAngle;
                // The remaining 180 - launchAngle degrees are swept over the carry. At speed 20 over 48
                // units that is about 172.8 / 48 * 20 = 72 degrees per second.
                this.ballProjectileAnglePerSecond = (180 - launchAngle) / this.ballTimingFirstBounceDistance * this.horizontalSpeed;
            }
        }
        // Vector3 is a struct, so each coordinate is edited on a copy and written back. The marker
        // lands at the origin plus carry * (cos, sin) of the bearing in x and z, and keeps its y.
        // Example: a bearing of 270 with carry 48 puts it 48 units toward -z.
        Vector3 vector = this.ballTimingFirstBounce.transform.position;
        vector.x = this.ballTimingOrigin.transform.position.x + this.ballTimingFirstBounceDistance * UnityEngine.Mathf.Cos(this.ballAngle * this.DEG2RAD);
        this.ballTimingFirstBounce.transform.position = vector;
        vector = this.ballTimingFirstBounce.transform.position;
        vector.z = this.ballTimingOrigin.transform.position.z + this.ballTimingFirstBounceDistance * UnityEngine.Mathf.Sin(this.ballAngle * this.DEG2RAD);
        this.ballTimingFirstBounce.transform.position = vector;
        // This must follow the first-bounce placement, because FixBallCatchingSpot reads the same
        // carry and bearing.
        this.FixBallCatchingSpot();
        // The bands use the mirrored bearing. Example: 160 is offSide, 270 is straight, and 340 or
        // 20 is legSide. The value 210 sits in offSide because that test comes first.
        if (this.ballAngle >= 90 && this.ballAngle <= 210)
        {
            this.postBattingWicketKeeperDirection = "offSide";
        }
        else if (this.ballAngle > 210 && this.ballAngle < 330)
        {
            this.postBattingWicketKeeperDirection = "straight";
        }
        else
        {
            this.postBattingWicketKeeperDirection = "legSide";
        }
    }

    /// <summary>
    /// Puts the catching marker ballPreCatchingDistance short of the first bounce on the same
    /// bearing. Example: carry 48 with a pre-catch distance of 3 puts it 45 units out.
    /// </summary>
    public virtual void FixBallCatchingSpot()
    {
        Vector3 vector = this.ballCatchingSpot.transform.position;
        vector.x = this.ballTimingOrigin.transform.position.x + (this.ballTimingFirstBounceDistance - this.ballPreCatchingDistance) * UnityEngine.Mathf.Cos(this.ballAngle * this.DEG2RAD);
        this.ballCatchingSpot.transform.position = vector;
        vector = this.ballCatchingSpot.transform.position;
        vector.z = this.ballTimingOrigin.transform.position.z + (this.ballTimingFirstBounceDistance - this.ballPreCatchingDistance) * UnityEngine.Mathf.Sin(this.ballAngle * this.DEG2RAD);
        this.ballCatchingSpot.transform.position = vector;
        // The marker is pulled back one unit at a time until DistanceBetweenTwoVector2 from the
        // ground centre is no more than groundRadius - 2. ballPreCatchingDistance is a field, so
        // its grown value carries into later calls.
        while (this.DistanceBetweenTwoVector2(this.groundCenterPoint, this.ballCatchingSpot) > this.groundRadius - 2)
        {
            this.ballPreCatchingDistance = this.ballPreCatchingDistance + 1;
            vector = this.ballCatchingSpot.transform.position;
            vector.x = this.ballTimingOrigin.transform.position.x + (this.ballTimingFirstBounceDistance - this.ballPreCatchingDistance) * UnityEngine.Mathf.Cos(this.ballAngle * this.DEG2RAD);
            this.ballCatchingSpot.transform.position = vector;
            vector = this.ballCatchingSpot.transform.position;
            vector.z = this.ballTimingOrigin.transform.position.z + (this.ballTimingFirstBounceDistance - this.ballPreCatchingDistance) * UnityEngine.Mathf.Sin(this.ballAngle * this.DEG2RAD);
            this.ballCatchingSpot.transform.position = vector;
        }
    }

    /// <summary>
    /// Readies the non-striker, stops the batsman's sideways movement, freezes the bowling spot and
    /// turns off the interface's movement control.
    /// </summary>
    public virtual void FreezeTheBowlingSpot()
    {
        this.runner.animation.CrossFade("getReady");
        this.runner.animation["getReady"].speed = 1.3f;
        this.nonStickerStatus = "getReady";
        this.batsmanCanMoveLeftRight = false;
        // Tutorial steps 2 and 4 show only while the player's team bats and tutorialTurnedOff is 0. The step
        // depends on tutorialOn.
        if (this.tutorialOn == 1 && CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex && this.tutorialTurnedOff == 0)
        {
            this.tutorialAnimation.StartCoroutine_Auto(this.tutorialAnimation.BattingTut(2));
        }
        if (this.tutorialOn == 0 && CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex && this.tutorialTurnedOff == 0)
        {
            this.tutorialAnimation.StartCoroutine_Auto(this.tutorialAnimation.BattingTut(4));
        }
        // The spot is frozen here only when the user has not picked one already. The spot stays
        // fixed either way once this runs.
        if (!this.userBowlingSpotSelected)
        {
            this.userBowlerCanMoveBowlingSpot = false;
            this.bowlingSpotScript.FreezeBowlingSpot();
        }
        if (this.interfaceConnector != null)
        {
            this.interfaceConnector.EnableMovement(false);
        }
    }

    /// <summary>
    /// Starts the delivery in flight. FindBowlingParameters runs before ballReleasedTime is stamped
    /// and the ball is shown. The in-hand ball (bowlerBall) is hidden so only the flying ball is
    /// visible.
    /// </summary>
    public virtual void ReleaseTheBall()
    {
        this.ballReleased = true;
        this.ballStatus = "bowling";
        this.FindBowlingParameters();
        this.ballReleasedTime = Time.time;
        this.ShowBall(true);
        this.ActivateColliders(true);
        this.bowlerBall.renderer.enabled = false;
        this.ZoomCameraToBatsman();
        // Computer batsmen choose their input at release, before shot selection is opened to the
        // interface below.
        if (this.battingBy == "computer")
        {
            this.GetComputerBattingKeyInput();
        }
        // Both branches set action to 3. Only the player's own team also starts the batting
        // tutorial coroutine.
        if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
        {
            this.StartCoroutine_Auto(this.tutorialModeBatting());
            this.action = 3;
        }
        else
        {
            this.action = 3;
        }
        // On a no-ball the bowler is snapped to a fixed z: -6.25 for fast bowlers and 0.9 for
        // spinners. The umpire also plays the noBall animation. Any other bowler type keeps its
        // position.
        if (this.noBall == true)
        {
            if (this.currentBowlerType == "fast")
            {
                Vector3 vector = this.bowler.transform.position;
                vector.z = -6.25f;
                this.bowler.transform.position = vector;
            }
            if (this.currentBowlerType == "spin")
            {
                Vector3 vector2 = this.bowler.transform.position;
                vector2.z = 0.9f;
                this.bowler.transform.position = vector2;
            }
            this.mainUmpire.animation.Play("noBall");
        }
        if (this.interfaceConnector != null)
        {
            this.interfaceConnector.EnableShotSelection(true);
        }
    }

    /// <summary>
    /// Tweens the main camera to mainCameraZoomInPosition over 5 seconds. Slip fielders at
    /// fielder[1] and fielder[2] also start getReadyInSlip unless their warm-up flags are already
    /// set.
    /// </summary>
    public virtual void ZoomCameraToPitch()
    {
        GameObject slipFielder = null;
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("position", this.mainCameraZoomInPosition);
        hash.Add("time", 5);
        hash.Add("easetype", "easeInOutSine");
        iTween.MoveTo(this.mainCamera.gameObject, hash);
        if (!this.slipFielderWarmUpAction)
        {
            // The as-cast yields null if the entry is not a GameObject, and the next line would
            // then throw.
            slipFielder = (this.fielder[1] as GameObject);
            slipFielder.animation.Play("getReadyInSlip");
            // The float Range includes both ends, giving speed 1..1.5. The second slip uses the
            // int Range, where (0, 1) is always 0, so that speed is always 2.
            slipFielder.animation["getReadyInSlip"].speed = 1 + UnityEngine.Random.Range(0, 0.5f);
        }
        if (!this.slipFielder2WarmUpAction)
        {
            slipFielder = (this.fielder[2] as GameObject);
            slipFielder.animation.Play("getReadyInSlip");
            slipFielder.animation["getReadyInSlip"].speed = 2 + UnityEngine.Random.Range(0, 1);
        }
    }

    /// <summary>
    /// Ads are blocked and hidden before the camera pulls back to mainCameraZoomOutPosition over 3
    /// seconds.
    /// </summary>
    public virtual void ZoomCameraToBowler()
    {
        CONTROLLER.CanShowAd = false;
        if (AdIntegrate.instance != null)
        {
            AdIntegrate.instance.HideAd();
        }
        GameObject gameObject = this.mainCamera.gameObject;
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("position", this.mainCameraZoomOutPosition);
        hash.Add("time", 3);
        hash.Add("easetype", "easeInOutSine");
        // iTween delivers the oncomplete call as a message to the oncompletetarget object, here
        // the ball. ZoomCameraToBowlerOnComplete therefore runs only on a component of the ball's
        // GameObject that has that method.
        hash.Add("oncomplete", "ZoomCameraToBowlerOnComplete");
        hash.Add("oncompletetarget", this.ball);
        iTween.MoveTo(gameObject, hash);
    }

    /// <summary>
    /// Clears the shot trigger and shot permission so input from the last ball cannot carry over,
    /// then shows the bowling interface.
    /// </summary>
    public virtual void ZoomCameraToBowlerOnComplete()
    {
        this.batsmanTriggeredShot = false;
        this.canMakeShot = false;
        if (this.interfaceConnector != null)
        {
            this.interfaceConnector.ShowBowlingInterface(true);
        }
    }

    /// <summary>
    /// A short 0.3 second push to 2 units further along +z than the zoom-in position, started at
    /// release.
    /// </summary>
    public virtual void ZoomCameraToBatsman()
    {
        Vector3 vector = this.mainCameraZoomInPosition;
        vector.z = vector.z + 2;
        GameObject gameObject = this.mainCamera.gameObject;
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("position", vector);
        hash.Add("time", 0.3f);
        hash.Add("easetype", "easeInOutSine");
        iTween.MoveTo(gameObject, hash);
    }

    /// <summary>
    /// Lowers the camera half a unit from the zoom-in position over 1 second.
    /// </summary>
    public virtual void ZoomCameraToUmpire()
    {
        Vector3 vector = this.mainCameraZoomInPosition;
        vector.y = vector.y - 0.5f;
        GameObject gameObject = this.mainCamera.gameObject;
        Boo.Lang.Hash hash = new Boo.Lang.Hash();
        hash.Add("position", vector);
        hash.Add("time", 1);
        hash.Add("easetype", "easeInOutSine");
        iTween.MoveTo(gameObject, hash);
    }

    /// <summary>
    /// Places the close-up camera over the keeper at height 2, 8 units toward -z, with yaw 0 so it
    /// faces +z toward the keeper. In AR mode (ARModeSelected not 0) it is positioned but left
    /// disabled.
    /// </summary>
    public virtual void ZoomCameraToWicketKeeper()
    {
        this.closeUpCamera.transform.position = this.wicketKeeper.transform.position;
        Vector3 vector = this.closeUpCamera.transform.position;
        vector.y = 2;
        this.closeUpCamera.transform.position = vector;
        vector = this.closeUpCamera.transform.position;
        vector.z = this.closeUpCamera.transform.position.z - 8;
        this.closeUpCamera.transform.position = vector;
        vector = this.closeUpCamera.transform.eulerAngles;
        vector.y = 0;
        this.closeUpCamera.transform.eulerAngles = vector;
        if (CONTROLLER.ARModeSelected == 0)
        {
            this.closeUpCamera.enabled = true;
        }
    }

    /// <summary>
    /// Resets the main camera to the pitch position and its starting rotation.
    /// </summary>
    public virtual void InitCamera()
    {
        this.mainCamera.transform.position = this.mainCameraPitchPosition;
        this.mainCamera.transform.eulerAngles = this.mainCameraInitRotation;
    }

    /// <summary>
    /// Polled until batsmanWaitSeconds have passed since currentBallStartTime. The test is strict,
    /// so nothing happens at exactly the limit. The first call after that starts the idle
    /// animations, readies the keeper for the bowler type and sets action to 1.
    /// </summary>
    public virtual void BatsmanWaiting()
    {
        if (!(Time.time <= this.currentBallStartTime + this.batsmanWaitSeconds))
        {
            this.batsman.animation.CrossFade("bt6PreIdle");
            // CompleteOthers queues bt6Idle to start only after bt6PreIdle finishes.
            this.batsman.animation.PlayQueued("bt6Idle", QueueMode.CompleteOthers);
            if (this.currentBowlerType == "fast")
            {
                this.wicketKeeper.animation.Play("getReady");
            }
            else
            {
                this.wicketKeeper.animation.Play("getReadyForSpin");
            }
            if (CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
            {
                this.StartCoroutine_Auto(this.tutorialModeBatting());
                this.action = 1;
            }
            else
            {
                this.action = 1;
            }
        }
    }

    /// <summary>
    /// Polled the same way against bowlerWaitSeconds. It starts the run-up with a 3 second
    /// cross-fade and picks a new bowling spot. It then re-enables movement for both the batsman
    /// and the bowling spot, and sets action to 2.
    /// </summary>
    public virtual void BowlerWaiting()
    {
        if (!(Time.time <= this.currentBallStartTime + this.bowlerWaitSeconds))
        {
            this.bowler.animation.CrossFade("BowlerRunupEdit", 3);
            this.bowler.animation["BowlerRunupEdit"].speed = 1;
            this.FindNewBowlingSpot();
            this.batsmanCanMoveLeftRight = true;
            this.userBowlerCanMoveBowlingSpot = true;
            this.action = 2;
            if (this.tutorialOn == 1 && CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex)
            {
                this.tutorialAnimation.StartCoroutine_Auto(this.tutorialAnimation.BowlingTut(3));
                // The bowling tutorial runs only while tutorialOn is 1 and the player's team
                // bowls. PositionTutorial follows the coroutine start.
                this.BCV.PositionTutorial();
            }
            this.counter = true;
            if (this.interfaceConnector != null)
            {
                this.interfaceConnector.EnableMovement(true);
            }
        }
    }

    /// <summary>
    /// Called repeatedly during play. It handles two things: a missed ball passing the keeper's
    /// end, and the scripted top-down then side-camera view after a successful shot.
    /// </summary>
    public virtual void LookForMainCameraTopDownView()
    {
        // The ball has passed outOfPitch while still in bowling state. cameraToKeeper makes this
        // block run once per ball.
        if (this.ball.transform.position.z > this.outOfPitch.transform.position.z && this.ballStatus == "bowling" && !this.cameraToKeeper)
        {
            this.cameraToKeeper = true;
            this.ActivateColliders(false);
            this.ActivateStadiumAndSkybox(true);
            this.batsman.animation[this.batsmanAnimation].speed = 1;
            // integer Range(0, 10) > 5 is true for 6..9, a 4 in 10 chance. The keeper close-up
            // also needs wicketKeeperOppositeLength above 1.
            if (!(this.wicketKeeperOppositeLength <= 1) && UnityEngine.Random.Range(0, 10) > 5)
            {
                this.ZoomCameraToWicketKeeper();
            }
            this.DecreaseConfidenceLevel(this.shotPlayed);
        }
        else
        {
            // The top-down view starts only once per ball, when the status becomes shotSuccess.
            // Its start time is recorded for the timed zoom below.
            if (this.ballStatus == "shotSuccess" && !this.mainCameraOnTopDownView && this.ballStatus != "bowled")
            {
                this.mainCameraOnTopDownView = true;
                this.topDownViewStartTime = Time.time;
            }
        }
        if (this.mainCameraOnTopDownView == true)
        {
            // For topDownViewZoomingSecs the camera tracks the ball's x. It also rises 3, moves 28
            // toward +z and widens its field of view by 52, all per second. LookAt runs last, so
            // it sets the final facing, and the early return skips the side-camera logic while
            // zooming.
            if (!(Time.time >= this.topDownViewStartTime + this.topDownViewZoomingSecs))
            {
                Vector3 vector = this.mainCamera.transform.position;
                vector.x = this.ball.transform.position.x;
                this.mainCamera.transform.position = vector;
                vector = this.mainCamera.transform.position;
                vector.y = this.mainCamera.transform.position.y + 3 * Time.deltaTime;
                this.mainCamera.transform.position = vector;
                vector = this.mainCamera.transform.position;
                vector.z = this.mainCamera.transform.position.z + 28 * Time.deltaTime;
                this.mainCamera.transform.position = vector;
                vector = this.mainCamera.transform.eulerAngles;
                vector.x = this.mainCamera.transform.eulerAngles.x + 17 * Time.deltaTime;
                this.mainCamera.transform.eulerAngles = vector;
                this.mainCamera.fieldOfView = this.mainCamera.fieldOfView + 52 * Time.deltaTime;
                this.mainCamera.transform.LookAt(this.ball.transform);
                return;
            }
            // After the zoom one side camera is chosen once, by the struck bearing. Bearings
            // 90..270 use the right camera and the rest use the left. The main camera is turned
            // off even in AR mode, where neither side camera is enabled.
            if (this.ballStatus == "shotSuccess" && !this.sideCameraSelected)
            {
                if (CONTROLLER.ARModeSelected == 0)
                {
                    if (this.ballAngle >= 90 && this.ballAngle <= 270)
                    {
                        this.rightSideCamera.enabled = true;
                    }
                    else
                    {
                        this.leftSideCamera.enabled = true;
                    }
                }
                this.sideCameraSelected = true;
                this.mainCamera.enabled = false;
            }
            // Both side cameras narrow as the ball moves away, using 60 - distance / 2 within
            // distances from 25 to 90. Example: 40 units gives a field of view of 40, so the field
            // of view runs from 47.5 down to 15 across that band. Outside the band it is left
            // unchanged.
            float rightCameraDistance = (this.ball.transform.position - this.rightSideCamera.transform.position).magnitude;
            if (rightCameraDistance > 25 && rightCameraDistance < 90)
            {
                this.rightSideCamera.fieldOfView = 50 - rightCameraDistance / 2 + 10;
            }
            float leftCameraDistance = (this.ball.transform.position - this.leftSideCamera.transform.position).magnitude;
            if (leftCameraDistance <= 25 || leftCameraDistance >= 90)
            {
                return;
            }
            this.leftSideCamera.fieldOfView = 50 - leftCameraDistance / 2 + 10;
        }
    }

    /// <summary>
    /// Measures the ball's ground-plane distance from the centre each call. It handles the first
    /// crossing of the boundary, the timed scoring that follows, and the fence behaviour further
    /// out.
    /// </summary>
    public virtual void ScanForBoundaryOrSix()
    {
        float offsetX = this.ball.transform.position.x - this.groundCenterPoint.transform.position.x;
        float offsetZ = this.ball.transform.position.z - this.groundCenterPoint.transform.position.z;
        float distanceFromCenter = UnityEngine.Mathf.Sqrt(offsetX * offsetX + offsetZ * offsetZ);
        // ballOnboundaryLine makes this block run once per ball. A bowled ball never scores a
        // boundary here.
        if (!(distanceFromCenter <= this.groundRadius) && !this.ballOnboundaryLine && this.ballStatus != "bowled")
        {
            this.ballOnboundaryLine = true;
            this.canTakeRun = false;
            if (this.interfaceConnector != null)
            {
                this.interfaceConnector.EnableRun(false);
            }
            this.stayStartTime = Time.time;
            this.ballBoundaryReflection = false;
            this.boundaryAction = "boundary";
            this.previewCamera.enabled = false;
            // No bounce before the rope means six, otherwise four. A carry of 80 or less picks one
            // of two six lines at 4 in 10 and 6 in 10. A longer carry uses the third line.
            if (this.ballNoOfBounce == 0)
            {
                this.currentBallNoOfRuns = 6;
                if (this.interfaceConnector != null)
                {
                    this.interfaceConnector.PlayGameSound("Boundary");
                }
                if (this.ballTimingFirstBounceDistance <= 80)
                {
                    if (UnityEngine.Random.Range(0, 10) > 5)
                    {
                        if (this.interfaceConnector != null)
                        {
                            this.interfaceConnector.PlayCommentarySound("Six/And that's a SIX");
                        }
                    }
                    else
                    {
                        if (this.interfaceConnector != null)
                        {
                            this.interfaceConnector.PlayCommentarySound("Six/That one's over");
                        }
                    }
                }
                else
                {
                    if (this.interfaceConnector != null)
                    {
                        this.interfaceConnector.PlayCommentarySound("Six/That was a huge");
                    }
                }
            }
            else
            {
                this.currentBallNoOfRuns = 4;
                if (this.interfaceConnector != null)
                {
                    this.interfaceConnector.PlayGameSound("Boundary");
                }
                // Four commentary plays only after a successful shot. Other fours get the sound
                // alone.
                if (this.ballStatus == "shotSuccess")
                {
                    // The int Range excludes the top, so any entry of fourCommentary can be picked.
                    int index = UnityEngine.Random.Range(0, this.fourCommentary.length);
                    if (this.interfaceConnector != null)
                    {
                        GameModel connector = this.interfaceConnector;
                        object commentary = this.fourCommentary[index];
                        if (!(commentary is string))
                        {
                            commentary = Boo.Lang.Runtime.RuntimeServices.Coerce(commentary, typeof(string));
                        }
                        connector.PlayCommentarySound((string)commentary);
                    }
                }
            }
            // A missed keeper catch that runs to the boundary replaces the plain boundary. It
            // becomes wideAndBoundary worth 5 and takes the separate wide-signal path below.
            if (this.wicketKeeperStatus == "catchMissed")
            {
                if (this.interfaceConnector != null)
                {
                    this.interfaceConnector.PlayGameSound("Beaten");
                }
                this.boundaryAction = "wideAndBoundary";
                this.currentBallNoOfRuns = 5;
            }
        }
        // A small timed state machine over boundaryAction, driven by stayStartTime. Each state
        // waits its delay after the crossing, and clearing the action to an empty string stops
        // further updates.
        if (this.boundaryAction == "boundary")
        {
            if (!(this.stayStartTime + 2 + this.timeBetweenBalls >= Time.time))
            {
                this.boundaryAction = string.Empty;
                if (this.interfaceConnector != null)
                {
                    // The no-ball call differs from the normal one only in its first and fourth
                    // arguments (0 and 1 against 1 and 0). Runs and striker and bowler indexes are
                    // the same.
                    if (this.noBall == true)
                    {
                        this.interfaceConnector.UpdateCurrentBall(0, 1, this.currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, true);
                    }
                    else
                    {
                        this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, true);
                    }
                }
            }
        }
        else
        {
            if (this.boundaryAction == "wideAndBoundary")
            {
                // After 0.2 + timeBetweenBalls seconds the umpire camera takes over. stayStartTime
                // is reset so the next 2 second wait counts from the signal.
                if (!(this.stayStartTime + 0.2f + this.timeBetweenBalls >= Time.time))
                {
                    this.stayStartTime = Time.time;
                    this.boundaryAction = "waitForWideSignal";
                    if (CONTROLLER.ARModeSelected == 0)
                    {                        this.umpireCamera.enabled = true;
                    }
                    this.mainCamera.enabled = false;
                    this.rightSideCamera.enabled = false;
                    this.leftSideCamera.enabled = false;
                    this.closeUpCamera.enabled = false;
                    // The umpire camera sits at the umpire's starting spot, height 2 and 3 units
                    // toward +z, turned to yaw 180 to face back toward -z. Integer Range(0, 5)
                    // gives a downward tilt of 5..9 degrees.
                    this.umpireCamera.transform.position = this.mainUmpireInitPosition;
                    Vector3 vector = this.umpireCamera.transform.position;
                    vector.y = 2;
                    this.umpireCamera.transform.position = vector;
                    vector = this.umpireCamera.transform.position;
                    vector.z = this.umpireCamera.transform.position.z + 3;
                    this.umpireCamera.transform.position = vector;
                    vector = this.umpireCamera.transform.eulerAngles;
                    vector.y = 180;
                    this.umpireCamera.transform.eulerAngles = vector;
                    vector = this.umpireCamera.transform.eulerAngles;
                    vector.x = 5 + UnityEngine.Random.Range(0, 5);
                    this.umpireCamera.transform.eulerAngles = vector;
                    this.mainUmpire.animation.Play("wide");
                    if (this.interfaceConnector != null)
                    {
                        this.interfaceConnector.PlayGameSound("Beaten");
                    }
                }
            }
            else
            {
                // Reports the wide and boundary as five extras once the signal has shown for 2 +
                // timeBetweenBalls seconds. The last argument here is false, unlike the boundary
                // reports.
                if (this.boundaryAction == "waitForWideSignal")
                {
                    if (!(this.stayStartTime + 2 + this.timeBetweenBalls >= Time.time))
                    {
                        this.boundaryAction = string.Empty;
                        if (this.interfaceConnector != null)
                        {
                            this.interfaceConnector.UpdateCurrentBall(0, 0, 0, 5, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
                        }
                    }
                }
            }
        }
        // 4 units past the rope the ball meets the fence. At or below boundaryFenceHeight it
        // bounces back. Above it, it is marked as over the fence and keeps going.
        if (!(distanceFromCenter <= this.groundRadius + 4) && !this.ballBoundaryReflection && !this.ballOverTheFence)
        {
            if (this.ball.transform.position.y <= this.boundaryFenceHeight)
            {
                this.BallRebouncesFromBoundary();
            }
            else
            {
                this.ballOverTheFence = true;
            }
        }
        // A ball over the fence is slowed to 20% with friction once it is 15 units past the rope.
        // ballBoundaryReflection keeps this and the rebound from applying twice.
        if (!(distanceFromCenter <= this.groundRadius + 15) && !this.ballBoundaryReflection && this.ballOverTheFence == true)
        {
            this.horizontalSpeed *= 0.2f;
            this.applyBallFriction = true;
            this.ballBoundaryReflection = true;
        }
    }

    /// <summary>
    /// Reverses the bearing with integer jitter of -20..19 and wraps it into 0..359. Example: 30 +
    /// 180 + 5 = 215. Speed also drops to 20% and friction is switched on.
    /// </summary>
    public virtual void BallRebouncesFromBoundary()
    {
        this.ballAngle = this.ballAngle + 180 + UnityEngine.Random.Range(-20, 20);
        this.ballAngle %= 360;
        this.horizontalSpeed *= 0.2f;
        this.applyBallFriction = true;
        this.ballBoundaryReflection = true;
    }
}
