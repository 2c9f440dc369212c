/*
 * Prepares each delivery for GroundController: it loads team- and hand-specific uniform textures,
 * sets the ball's speed, spin, no-ball and free-hit state and starting pose, places fielders from
 * preset position tables, plays random warm-ups on two fielders, and records each fielder's
 * bearing and distance from ballTimingOrigin. Fielder data lives in parallel arrays (fielder,
 * fielderBall, the position tables, fielderAngle, fielderDistance) used from index 1 to
 * noOfFielders. Which table is used depends on static CONTROLLER state: the team indices,
 * fielderChangeIndex and computerFielderChangeIndex. fielderAngle and fielderDistance hold values
 * only as of their last call, so they need recomputing after ResetFielders moves the fielders.
 */
using System;

using UnityEngine;
using UnityScript.Lang;

public partial class GroundController : MonoBehaviour
{
    /// <summary>
    /// Swaps the bowler and batsman uniform textures to match the current teams and hands. Each
    /// path is built as Uniform/&lt;team&gt;/&lt;hand&gt;&lt;role&gt;; for example, bowlingTeam "T"
    /// with currentBowlerHand "left" loads "Uniform/T/leftBowler". The hand strings go into the
    /// path exactly as stored.
    /// </summary>
    public virtual void ChangePlayerLeftRightTextures()
    {
        // The asset is cast to Texture; Resources.Load returns null when nothing exists at the
        // path.
        bowlerSkin.renderer.material.mainTexture = (Texture) Resources.Load("Uniform/" + bowlingTeam + "/" + currentBowlerHand + "Bowler");
        batsmanSkin.renderer.material.mainTexture = (Texture) Resources.Load("Uniform/" + battingTeam + "/" + currentBatsmanHand + "Batsman");
    }

    /// <summary>
    /// Arms a new delivery from CONTROLLER's bowling speed and angle, places and orients the ball,
    /// then records the start time and sets action to 0.
    /// </summary>
    public virtual void StartBowling()
    {
        // Ads are turned off for the delivery: the flag is cleared and, if an AdIntegrate instance
        // exists, its ad is hidden.
        CONTROLLER.CanShowAd = false;
        if (AdIntegrate.instance)
            AdIntegrate.instance.HideAd();
        // Dividing the magnitude by 10 drops BowlingAngle's sign, so spin direction comes only
        // from currentBowlerSpinType below.
        float angleFactor = Mathf.Abs(CONTROLLER.BowlingAngle) / 10;
        bowlingSpeed = CONTROLLER.BowlingSpeed;
        // At this point noBall still holds the previous delivery's result, so it must be read
        // before the speed check overwrites it. A no-ball makes this delivery a free hit. This
        // method sets freeHit but never clears it.
        if (noBall == true)
        {
            freeHit = true;
            noBall = false;
        }

        // The current speed alone decides the new noBall value: 9.5 gives true and 10 gives false.
        if (bowlingSpeed < 10) noBall = true;
        if (bowlingSpeed >= 10) noBall = false;
        // Spin grows linearly with the angle. For example, BowlingAngle -25 gives angleFactor 2.5
        // and spinValue 10, and spin type 1 flips that to -10.
        spinValue = 4 * angleFactor;
        if (currentBowlerSpinType == 1) spinValue *= -1;
        ball.transform.position = ballInitPosition;
        // Only x is moved off ballInitPosition: to -0.6 for "right" and -0.84 for "left". Any
        // other hand string keeps the initial x.
        if (currentBowlerHand == "right")
        {
            Vector3 position = ball.transform.position;
            position.x = -0.6f;
            ball.transform.position = position;
        }
        else if (currentBowlerHand == "left")
        {
            Vector3 position = ball.transform.position;
            position.x = -0.84f;
            ball.transform.position = position;
        }

        // The orientation is reset on every delivery, so the previous ball's rotation does not
        // carry over.
        ball.transform.eulerAngles = new Vector3(0, 2, 90);
        ActivateStadiumAndSkybox(false);
        // currentBallStartTime is in Time.time seconds and marks the start of this delivery.
        currentBallStartTime = Time.time;
        action = 0;
    }

    /// <summary>
    /// Puts every fielder from 1 to noOfFielders on a preset spot for the active field setting,
    /// mirrored across x for a left-handed batsman. It then resets each fielder's animation and
    /// held ball, and finally overrides fielder 1, and sometimes fielder 2, with slip spots that
    /// depend on bowler type. Each position table is indexed by fielder number, so it needs at
    /// least noOfFielders + 1 entries.
    /// </summary>
    public virtual void ResetFielders()
    {
        GameObject fielderObject = null;
        GameObject heldBall = null;
        // Slot 0 of fielder, fielderBall and the position tables is never read by this loop.
        for (int index = 1; index <= this.noOfFielders; index++)
        {
            fielderObject = (GameObject) this.fielder[index];
            // If the player's team is bowling, the player's fielderChangeIndex picks the table; if
            // it is batting, computerFielderChangeIndex does. If the team matches neither index,
            // positions stay as they were, but the idle animation, ball hiding and facing below
            // still run.
            if ((CONTROLLER.myTeamIndex == CONTROLLER.BowlingTeamIndex))
            {
                // With fieldRestriction on, only settings 1 to 5 are looked up; with it off,
                // settings 1 to 10 are. An index that matches no case leaves the fielder where it
                // stood.
                if (this.fieldRestriction == true)
                {
                    if ((CONTROLLER.fielderChangeIndex == 1))
                        fielderObject.transform.position = this.fieldRestriction1FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 2))
                        fielderObject.transform.position = this.fieldRestriction2FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 3))
                        fielderObject.transform.position = this.fieldRestriction3FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 4))
                        fielderObject.transform.position = this.fieldRestriction4FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 5))
                        fielderObject.transform.position = this.fieldRestriction5FielderPosition[index];
                    // For a left-handed batsman, x is negated while y and z are kept from the
                    // position just assigned, so (12, 0, 30) becomes (-12, 0, 30). The whole inner
                    // if/else chain is the body of this if, so right-handers skip it.
                    if ((this.currentBatsmanHand == "left"))
                        if ((CONTROLLER.fielderChangeIndex == 1))
                            fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 2))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction2FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 3))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction3FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 4))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction4FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 5))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction5FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                }
                else if ((!this.fieldRestriction))
                {
                    // Same lookup as the restricted branch, extended to settings 6 to 10.
                    if ((CONTROLLER.fielderChangeIndex == 1))
                        fielderObject.transform.position = this.fieldRestriction1FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 2))
                        fielderObject.transform.position = this.fieldRestriction2FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 3))
                        fielderObject.transform.position = this.fieldRestriction3FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 4))
                        fielderObject.transform.position = this.fieldRestriction4FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 5))
                        fielderObject.transform.position = this.fieldRestriction5FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 6))
                        fielderObject.transform.position = this.fieldRestriction6FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 7))
                        fielderObject.transform.position = this.fieldRestriction7FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 8))
                        fielderObject.transform.position = this.fieldRestriction8FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 9))
                        fielderObject.transform.position = this.fieldRestriction9FielderPosition[index];
                    else if ((CONTROLLER.fielderChangeIndex == 10))
                        fielderObject.transform.position = this.fieldRestriction10FielderPosition[index];
                    // Mirrors the unrestricted tables with the same x negation.
                    if ((this.currentBatsmanHand == "left"))
                        if ((CONTROLLER.fielderChangeIndex == 1))
                            fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 2))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction2FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 3))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction3FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 4))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction4FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 5))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction5FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 6))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction6FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 7))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction7FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 8))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction8FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 9))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction9FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                        else if ((CONTROLLER.fielderChangeIndex == 10))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction10FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                }
            }
            else if ((CONTROLLER.myTeamIndex == CONTROLLER.BattingTeamIndex))
            {
                // A computer index of 0 is treated like 1, so a zero index uses the first table.
                if ((CONTROLLER.computerFielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 0))
                    fielderObject.transform.position = this.fieldRestriction1FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 2))
                    fielderObject.transform.position = this.fieldRestriction2FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 3))
                    fielderObject.transform.position = this.fieldRestriction3FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 4))
                    fielderObject.transform.position = this.fieldRestriction4FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 5))
                    fielderObject.transform.position = this.fieldRestriction5FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 6))
                    fielderObject.transform.position = this.fieldRestriction6FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 7))
                    fielderObject.transform.position = this.fieldRestriction7FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 8))
                    fielderObject.transform.position = this.fieldRestriction8FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 9))
                    fielderObject.transform.position = this.fieldRestriction9FielderPosition[index];
                else if ((CONTROLLER.computerFielderChangeIndex == 10))
                    fielderObject.transform.position = this.fieldRestriction10FielderPosition[index];
                // Mirroring for the computer's field, where index 0 again maps to the first table.
                if ((this.currentBatsmanHand == "left"))
                    if ((CONTROLLER.computerFielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 0))
                        fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 2))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction2FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 3))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction3FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 4))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction4FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 5))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction5FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 6))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction6FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 7))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction7FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 8))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction8FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 9))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction9FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    else if ((CONTROLLER.computerFielderChangeIndex == 10))
                    fielderObject.transform.position = new Vector3(this.fieldRestriction10FielderPosition[index].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
            }

            // The idle clip is restarted and the fielder's fielderBall copy is hidden. LookAt
            // comes last so the fielder faces stump1Crease from its final spot.
            fielderObject.animation.Play("idle");
            heldBall = (GameObject) this.fielderBall[index];
            heldBall.renderer.enabled = false;
            fielderObject.transform.LookAt(this.stump1Crease.transform);
        }

        // Second pass, which runs only with fieldRestriction on and a "spin" or "fast" bowler.
        // Fielder 1, plus fielder 2 for setting 1, moves to a slip spot and turns to face
        // groundCenterPoint instead of the stumps. Each test ORs both indices, so the first
        // matching branch wins: player index 2 with computer index 1 takes the setting-1 branch.
        if ((this.currentBowlerType == "spin"))
        {
            if ((this.currentBatsmanHand == "right"))
            {
                // Every else-if below belongs to this inner chain, so nothing here runs when
                // fieldRestriction is off.
                if ((this.fieldRestriction == true))
                    if ((CONTROLLER.fielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 1))
                    {
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.slipFielderSpotForRHBSpin.transform.position;
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                        fielderObject = (GameObject) this.fielder[2];
                        fielderObject.transform.position = this.slipFielder2SpotForRHBSpin.transform.position;
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
                    else if ((CONTROLLER.fielderChangeIndex == 2 || CONTROLLER.computerFielderChangeIndex == 2))
                    {
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.slipFielderSpotForRHBSpin.transform.position;
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
                    else if ((CONTROLLER.fielderChangeIndex >= 3 || CONTROLLER.computerFielderChangeIndex >= 3))
                    {
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.slipFielder2SpotForRHBSpin.transform.position;
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
            }
            else if ((this.currentBatsmanHand == "left" && this.fieldRestriction == true))
                if ((CONTROLLER.fielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 1))
                {
                    // The left-handed spin case uses the right-hander's spots with x negated and y
                    // and z kept.
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.slipFielderSpotForRHBSpin.transform.position;
                    // The line above sets the whole spot first so that this line can take y and z
                    // from it while flipping only x.
                    fielderObject.transform.position = new Vector3(this.slipFielderSpotForRHBSpin.transform.position.x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    fielderObject = (GameObject) this.fielder[2];
                    fielderObject.transform.position = this.slipFielder2SpotForRHBSpin.transform.position;
                    fielderObject.transform.position = new Vector3(this.slipFielder2SpotForRHBSpin.transform.position.x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
                else if ((CONTROLLER.fielderChangeIndex == 2 || CONTROLLER.computerFielderChangeIndex == 2))
                {
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.slipFielderSpotForRHBSpin.transform.position;
                    fielderObject.transform.position = new Vector3(this.slipFielderSpotForRHBSpin.transform.position.x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
                else if ((CONTROLLER.fielderChangeIndex >= 3 || CONTROLLER.computerFielderChangeIndex >= 3))
                {
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.slipFielder2SpotForRHBSpin.transform.position;
                    fielderObject.transform.position = new Vector3(this.slipFielder2SpotForRHBSpin.transform.position.x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
        }
        else if ((this.currentBowlerType == "fast"))
            if ((this.currentBatsmanHand == "right"))
            {
                // Fast bowling uses the first table entries instead of the spin slip spots. When
                // the loop already used the first table, the only change is that the fielders now
                // face groundCenterPoint.
                if ((this.fieldRestriction == true))
                    if ((CONTROLLER.fielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 1))
                    {
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.fieldRestriction1FielderPosition[1];
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                        fielderObject = (GameObject) this.fielder[2];
                        fielderObject.transform.position = this.fieldRestriction1FielderPosition[2];
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
                    else if ((CONTROLLER.fielderChangeIndex == 2 || CONTROLLER.computerFielderChangeIndex == 2))
                    {
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.fieldRestriction1FielderPosition[1];
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
                    else if ((CONTROLLER.fielderChangeIndex >= 3 || CONTROLLER.computerFielderChangeIndex >= 3))
                    {
                        // For settings 3 and above, fielder 1 takes its entry from the second
                        // table.
                        fielderObject = (GameObject) this.fielder[1];
                        fielderObject.transform.position = this.fieldRestriction2FielderPosition[1];
                        fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    }
            }
            else if ((this.currentBatsmanHand == "left" && this.fieldRestriction == true))
                if ((CONTROLLER.fielderChangeIndex == 1 || CONTROLLER.computerFielderChangeIndex == 1))
                {
                    // The left-handed fast case mirrors the same entries across x, matching the
                    // mirroring done in the loop.
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.fieldRestriction1FielderPosition[1];
                    fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[1].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                    fielderObject = (GameObject) this.fielder[2];
                    fielderObject.transform.position = this.fieldRestriction1FielderPosition[2];
                    fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[2].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
                else if ((CONTROLLER.fielderChangeIndex == 2 || CONTROLLER.computerFielderChangeIndex == 2))
                {
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.fieldRestriction1FielderPosition[1];
                    fielderObject.transform.position = new Vector3(this.fieldRestriction1FielderPosition[1].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
                else if ((CONTROLLER.fielderChangeIndex >= 3 || CONTROLLER.computerFielderChangeIndex >= 3))
                {
                    fielderObject = (GameObject) this.fielder[1];
                    fielderObject.transform.position = this.fieldRestriction2FielderPosition[1];
                    fielderObject.transform.position = new Vector3(this.fieldRestriction2FielderPosition[1].x * -1, fielderObject.transform.position.y, fielderObject.transform.position.z);
                    fielderObject.transform.LookAt(this.groundCenterPoint.transform);
                }
    }

    /// <summary>
    /// Randomly starts a warm-up clip on fielders 1 and 2 and queues getReadyInSlip after it. Each
    /// fielder rolls separately, and fielder 2 may not repeat fielder 1's clip. The warm-up flags
    /// are only ever set to true here.
    /// </summary>
    public virtual void FielderExtraActions()
    {
        GameObject fielderInLeg = null;
        // With int arguments, Random.Range excludes the upper bound, so this gives -5 to 4. Only 1
        // to 4 pass the check, a 4 in 10 chance, with each of warmUp1 to warmUp4 equally likely.
        float randWarmUp = UnityEngine.Random.Range(- 5, 5);
        int here = 0;
        if ((randWarmUp > 0))
        {
            here = Mathf.RoundToInt(randWarmUp);
            if ((here >= 1 && here <= 5))
            {
                fielderInLeg = (GameObject) this.fielder[1];
                fielderInLeg.animation.CrossFade("warmUp" + here);
                // CompleteOthers starts getReadyInSlip only after the other playing clips finish,
                // with a 0.3 s cross-fade. Fielder 1 plays it at double speed and fielder 2 at
                // normal speed.
                fielderInLeg.animation.CrossFadeQueued("getReadyInSlip", 0.3f, QueueMode.CompleteOthers);
                fielderInLeg.animation["getReadyInSlip"].speed = 2;
                this.slipFielderWarmUpAction = true;
            }
        }

        // The wider range of -10 to 4 gives fielder 2 a lower chance: 4 in 15 before the no-repeat
        // rule.
        randWarmUp = UnityEngine.Random.Range(- 10, 5);
        if ((randWarmUp > 0))
        {
            // here still holds fielder 1's clip number, or 0 if fielder 1 did not warm up, so only
            // a real repeat is blocked. For example, if fielder 1 is on warmUp3, a roll of 3
            // leaves fielder 2 still.
            int previous = here;
            here = Mathf.RoundToInt(randWarmUp);
            if ((here >= 1 && here <= 5 && previous != here))
            {
                fielderInLeg = (GameObject) this.fielder[2];
                fielderInLeg.animation.CrossFade("warmUp" + here);
                fielderInLeg.animation.CrossFadeQueued("getReadyInSlip", 0.3f, QueueMode.CompleteOthers);
                fielderInLeg.animation["getReadyInSlip"].speed = 1;
                this.slipFielder2WarmUpAction = true;
            }
        }
    }

    /// <summary>
    /// Stores in fielderAngle each fielder's 0–360 bearing from ballTimingOrigin, using only x and
    /// z, so height is ignored.
    /// </summary>
    public virtual void GetFieldersAngle()
    {
        float offsetX = 0;
        float offsetZ = 0;
        float angle = 0;
        GameObject aFielder = null;
        for (int index = 1; index <= this.noOfFielders; index++)
        {
            aFielder = (GameObject) this.fielder[index];
            // The offsets point from the fielder to the origin, and Atan2 takes x first, so the
            // raw angle is measured from the +z axis toward +x.
            offsetX = ballTimingOrigin.transform.position.x - aFielder.transform.position.x;
            offsetZ = ballTimingOrigin.transform.position.z - aFielder.transform.position.z;
            // After scaling by RAD2DEG, adding 360 and taking % 360 folds negative results into
            // 0–360, because C# % keeps the dividend's sign. For example, -90 becomes 270.
            angle = (((Mathf.Atan2(offsetX, offsetZ) * RAD2DEG) + 360) % 360);
            // Re-bases the bearing as 270 minus the angle, with 360 added to keep it non-negative
            // before folding. So 270 maps to 0, 0 maps to 270, and 90 maps to 180.
            angle = (270 - angle + 360) % 360;
            // fielderAngle uses the same 1-based index as fielder, so entry i describes fielder i.
            this.fielderAngle[index] = angle;
        }
    }

    /// <summary>
    /// Fills fielderDistance with DistanceBetweenTwoVector2 of ballTimingOrigin and each fielder,
    /// indexed the same way as fielderAngle, which uses the same origin.
    /// </summary>
    public virtual void GetFieldersDistance()
    {
        GameObject aFielder = null;
        for (int index = 1; index <= this.noOfFielders; index++)
        {
            aFielder = (GameObject) this.fielder[index];
            this.fielderDistance[index] = this.DistanceBetweenTwoVector2(this.ballTimingOrigin, aFielder);
        }
    }
}
