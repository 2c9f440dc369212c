/*
 * Handles the batsman side of the ground scene. UpdateShadow moves each player's shadow to the
 * ground position of a paired reference object. The tutorial coroutine steps through batting
 * prompts using ball and shot flags. Touch handlers turn on-screen direction input into the same
 * arrow-key flags a keyboard would set, mirrored for left-handed batsmen. The rest switches
 * scenery for AR or standard mode, lowers the striker's confidence after a ball, gives the
 * batsman's screen position and fills optimalShotTable with a target length and frame for each
 * shot name.
 */
using UnityEngine;

public partial class GroundController : MonoBehaviour
{
    /// <summary>
    /// Slot i of ShadowRefArray is paired with slot i of ShadowsArray for indices 0 to 14, so both
    /// arrays need at least 15 entries in the same player order; slot 9 has its own rules below.
    /// </summary>
    public virtual void UpdateShadow()
    {
        // During the intro no shadow is moved, so they stay where they were last placed.
        if (!isIntro)
        {

            // These locals are reused for every player in turn; each block overwrites all of them
            // before reading them.
            GameObject currentPlayerShadowRef = null, currentPlayerShadow = null;
            float refX, refZ;
            Vector3 shadowPosition;
            //Striker fielder
            currentPlayerShadowRef = (GameObject)ShadowRefArray[0];
            currentPlayerShadow = (GameObject)ShadowsArray[0];
            refX = currentPlayerShadowRef.transform.position.x;
            // transform.position returns a Vector3 value, so the copy is edited and assigned back.
            // Only x and z come from the reference, so each shadow keeps its own height while
            // sliding under the player.
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //Batsman
            currentPlayerShadowRef = (GameObject)ShadowRefArray[1];
            currentPlayerShadow = (GameObject)ShadowsArray[1];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //short leg
            currentPlayerShadowRef = (GameObject)ShadowRefArray[2];
            currentPlayerShadow = (GameObject)ShadowsArray[2];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //silly mid on
            currentPlayerShadowRef = (GameObject)ShadowRefArray[3];
            currentPlayerShadow = (GameObject)ShadowsArray[3];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //gully
            currentPlayerShadowRef = (GameObject)ShadowRefArray[4];
            currentPlayerShadow = (GameObject)ShadowsArray[4];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //long off
            currentPlayerShadowRef = (GameObject)ShadowRefArray[5];
            currentPlayerShadow = (GameObject)ShadowsArray[5];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //long on
            currentPlayerShadowRef = (GameObject)ShadowRefArray[6];
            currentPlayerShadow = (GameObject)ShadowsArray[6];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //keeper
            currentPlayerShadowRef = (GameObject)ShadowRefArray[7];
            currentPlayerShadow = (GameObject)ShadowsArray[7];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            //mid on
            currentPlayerShadowRef = (GameObject)ShadowRefArray[8];
            currentPlayerShadow = (GameObject)ShadowsArray[8];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;

            //bowler and deep mid wicket getting shadow repositioned
            if (!canActivateBowler)
            {
                // The match is exact and case-sensitive. If the type is neither "fast" nor "spin",
                // shadow 9 is not moved on this call.
                if (currentBowlerType == "fast")
                {
                    // The bowler's reference is found by hierarchy path on each call instead of
                    // being read from ShadowRefArray. GameObject.Find only matches active objects,
                    // so only the model active in the scene can supply the position.
                    currentPlayerShadowRef = GameObject.Find("FastBowler/Armature/Bone/hip/spin/ShadowRef");

                    currentPlayerShadow = (GameObject)ShadowsArray[9];
                    refX = currentPlayerShadowRef.transform.position.x;
                    shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
                    refZ = currentPlayerShadowRef.transform.position.z;
                    shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
                }
                else if (currentBowlerType == "spin")
                {
                    currentPlayerShadowRef = GameObject.Find("SpinBowler/Armature/Bone/hip/spin/ShadowRef");

                    currentPlayerShadow = (GameObject)ShadowsArray[9];
                    refX = currentPlayerShadowRef.transform.position.x;
                    shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
                    refZ = currentPlayerShadowRef.transform.position.z;
                    shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
                }
            }
            else if ((canActivateBowler == true) && (fielder10Skin.renderer.enabled == true))
            {
                currentPlayerShadowRef = (GameObject)ShadowRefArray[9];

                currentPlayerShadow = (GameObject)ShadowsArray[9];
                refX = currentPlayerShadowRef.transform.position.x;
                shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
                refZ = currentPlayerShadowRef.transform.position.z;
                shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
            }
            //deep mid wicket shadow updation
            currentPlayerShadowRef = (GameObject)ShadowRefArray[10];
            currentPlayerShadow = (GameObject)ShadowsArray[10];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;

            //fine leg
            currentPlayerShadowRef = (GameObject)ShadowRefArray[11];
            currentPlayerShadow = (GameObject)ShadowsArray[11];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;

            //third man
            currentPlayerShadowRef = (GameObject)ShadowRefArray[12];
            currentPlayerShadow = (GameObject)ShadowsArray[12];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;

            //mid off
            currentPlayerShadowRef = (GameObject)ShadowRefArray[13];
            currentPlayerShadow = (GameObject)ShadowsArray[13];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;

            //point
            currentPlayerShadowRef = (GameObject)ShadowRefArray[14];
            currentPlayerShadow = (GameObject)ShadowsArray[14];
            refX = currentPlayerShadowRef.transform.position.x;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.x = refX; currentPlayerShadow.transform.position = shadowPosition;
            refZ = currentPlayerShadowRef.transform.position.z;
            shadowPosition = currentPlayerShadow.transform.position; shadowPosition.z = refZ; currentPlayerShadow.transform.position = shadowPosition;
        }
    }

    /// <summary>
    /// Each run checks the flags top to bottom, so one run can pass through several stages. For
    /// example, with tutorialStage 0 and batsmanTriggeredShot true, it shows prompt 1, then jumps
    /// to stage 3 and resets to 0 before returning.
    /// </summary>
    private System.Collections.IEnumerator batsmanTutCoroutine()
    {
        // tutorialStage: 0 is not started, 1 means the first prompt
        // was shown, 2 means the ball was released, and 3 means a shot was played.
        if (tutorialStage == 0)
        {

            // BattingTut runs as a coroutine on tutorialAnimation, so this method carries on at
            // once without waiting for the prompt.
            tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(1));
            tutorialStage = 1;
        }

        // This fires on every run while the ball is released and tutorialOn is 1, so step 4 can be
        // shown more than once.
        if (ballReleased == true && tutorialOn == 1)
        {

            tutorialStage = 2;
            tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));

        }

        // A played shot sets stage 3 whatever the stage was before. Prompt 3 appears only when
        // canTakeRun is also true.
        if (batsmanTriggeredShot == true)
        {

            tutorialStage = 3;
            if (canTakeRun == true)
            {

                tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(3));
                tutorialStage = 3;

            }
            else
                tutorialStage = 3;
        }

        // Both branches end by showing prompt 4 and returning tutorialStage to 0, so the next ball
        // starts the sequence again with prompt 1.
        if (tutorialStage == 3)
        {

            if (canTakeRun == true)
            {
                // The two-second pause happens only when a run can be taken. It delays prompt 4 so
                // prompt 3 stays on screen first; with no run, prompt 4 follows at once.
                yield return new WaitForSeconds(2);

                tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));

                tutorialStage = 0;
            }
            else
            {

                tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));

                tutorialStage = 0;
            }
        }
    }

    //it moves the player left or right depending on the hand orientation of the batsman
    public virtual void MoveLeftSide(bool @bool)
    {
        // For a right-handed batsman the left button drives leftArrowKeyDown. Any other hand
        // value, not just "left", drives rightArrowKeyDown. Releasing clears the same flag the
        // press set, as long as currentBatsmanHand has not changed in between.
        if (@bool == true)
            if (currentBatsmanHand == "right")
                leftArrowKeyDown = true;
            else
                rightArrowKeyDown = true;
        else
            if (currentBatsmanHand == "right")
                leftArrowKeyDown = false;
            else
                rightArrowKeyDown = false;

    }

    //it moves the player left or right depending on the hand orientation of the batsman
    public virtual void MoveRightSide(bool @bool)
    {
        // This mirrors MoveLeftSide, so for a left-handed batsman the right button sets
        // leftArrowKeyDown.
        if (@bool == true)
            if (currentBatsmanHand == "right")
                rightArrowKeyDown = true;
            else
                leftArrowKeyDown = true;

        else
            if (currentBatsmanHand == "right")
                rightArrowKeyDown = false;
            else
                leftArrowKeyDown = false;

    }

    //shots need to be played towards the direction in which the touch controls were applied
    public virtual void ShotSelected(bool isPower, int SelectedAngle)
    {

        // touchDeviceShotInput marks the direction flags below as set by touch. All four direction
        // flags are cleared first, so only the chosen angle's flags remain.
        powerKeyDown = isPower;
        touchDeviceShotInput = true;
        leftArrowKeyDown = false;
        downArrowKeyDown = false;
        upArrowKeyDown = false;
        rightArrowKeyDown = false;
        // The angles form a ring: 1 is down, 2 left and down, 3 left, 4 up and left, 6 up and
        // right, 7 right and 8 right and down. Angle 5 and any value outside 1 to 8 leave every
        // direction flag false.
        if (SelectedAngle == 1)
            downArrowKeyDown = true;
        else
            if (SelectedAngle == 2)
        {
            leftArrowKeyDown = true;
            downArrowKeyDown = true;
        }
        else
                if (SelectedAngle == 3)
            leftArrowKeyDown = true;
        else
                    if (SelectedAngle == 4)
        {
            upArrowKeyDown = true;
            leftArrowKeyDown = true;
        }
        else
                        if (SelectedAngle == 5)
        { }
        else
                            if (SelectedAngle == 6)
        {
            upArrowKeyDown = true;
            rightArrowKeyDown = true;
        }
        else
                                if (SelectedAngle == 7)
            rightArrowKeyDown = true;
        else
                                    if (SelectedAngle == 8)
        {
            rightArrowKeyDown = true;
            downArrowKeyDown = true;
        }



        // Only for a left-handed batsman, left and right are swapped; up and down stay as they
        // are. For example, angle 2 gives left and down, and after the swap a left-hander gets
        // right and down. Angles 1 and 5 set no side flag, so nothing changes for them.
        if (currentBatsmanHand == "left")
            if (leftArrowKeyDown == true)
        {
            leftArrowKeyDown = false;
            rightArrowKeyDown = true;
        }
            else
                if (rightArrowKeyDown == true)
        {
            leftArrowKeyDown = true;
            rightArrowKeyDown = false;
        }
    }

    /// <summary>
    /// Only stores the request in takeRun; any running is started by whatever reads that flag.
    /// </summary>
    public virtual void InitRun(bool @bool) => takeRun = @bool;

    //Set the stage: standard mode shows the outfield, pitch and surroundings; AR mode hides them, as
    //the ground then stands on the camera's image of the marker
    public virtual void toggleARStandard()
    {
        // Any ARModeSelected value other than 0 counts as AR here and hides all five objects.
        bool standard = CONTROLLER.ARModeSelected == 0;
        outFieldGO.active = standard;
        pitchGO.active = standard;
        exteriorGO.active = standard;
        fenceGO.active = standard;
        skyboxGO.active = standard;
    }

    //AR mode 0 shows or hides all the surroundings, AR mode 1 keeps the crowd and the stadium on
    public virtual void ActivateStadiumAndSkybox(bool @bool)
    {
        // In mode 0 the argument sets crowd, exterior, fence, stadium and skybox to the same
        // state.
        if (CONTROLLER.ARModeSelected == 0)
        {
            crowdsGO.active = @bool;
            exteriorGO.active = @bool;
            fenceGO.active = @bool;
            stadiumGO.active = @bool;
            skyboxGO.active = @bool;
        }
        else if (CONTROLLER.ARModeSelected == 1)
        {
            // In mode 1 the argument is ignored and exterior, fence and skybox keep their current
            // state. Any other mode value changes nothing.
            crowdsGO.active = true;
            stadiumGO.active = true;
        }
    }

    //lowers the striker's confidence level according to how the ball was played
    public virtual void DecreaseConfidenceLevel(string confidenceStatus)
    {
        // Both values are read from the striker of the batting team, selected by the CONTROLLER
        // indices, so those indices must point at the current striker when this runs.
        float currentConfidenceLevel = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal;
        float confidenceDecrement = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceDec;

        // "leave" costs nothing, "onPads" costs 1.4 times the player's decrement, and any other
        // status, including unknown strings, costs twice the decrement.
        if (confidenceStatus != "leave")
            if (confidenceStatus == "onPads")
                confidenceDecrement = confidenceDecrement * 1.4f;
            else
                confidenceDecrement = confidenceDecrement * 2f;
        else
            confidenceDecrement = 0f;

        // The level never drops below zero. For example, ConfidenceVal 10 and ConfidenceDec 3 with
        // "onPads" gives 10 − 4.2 = 5.8. A level of 3 with any other status would go to 3 − 6, so
        // it is set to 0.
        if (currentConfidenceLevel - confidenceDecrement > 0)
            currentConfidenceLevel -= confidenceDecrement;
        else
            currentConfidenceLevel = 0;

        // The new level is written back to the same player record it was read from.
        CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal = currentConfidenceLevel;
    }

    //returns the batsman reference point in screen coordinates
    public virtual Vector3 UpdateCameraPosition() => mainCamera.WorldToScreenPoint(batsmanRefPoint.position);

    /// <summary>
    /// Every shot gets two keys built from its name: "&lt;shot&gt;OptimalShotLength" and
    /// "&lt;shot&gt;OptimalShotFrame". Code that looks up a shot must use the same name spelling to
    /// build both keys.
    /// </summary>
    public virtual void Main()
    {
        // Each entry adds a new key to optimalShotTable, so this method is meant to fill the table
        // once. Calling it again on the same table would add keys that already exist.
        optimalShotTable.Add("squareDriveOptimalShotLength", 17.5f);
        optimalShotTable.Add("squareDriveOptimalShotFrame", 7);

        optimalShotTable.Add("lateCutOptimalShotLength", 17.7f);
        optimalShotTable.Add("lateCutOptimalShotFrame", 9);


        optimalShotTable.Add("squareCutOptimalShotLength", 17.7f);
        optimalShotTable.Add("squareCutOptimalShotFrame", 7);

        optimalShotTable.Add("straightDriveOptimalShotLength", 17.3f);
        optimalShotTable.Add("straightDriveOptimalShotFrame", 3);

        optimalShotTable.Add("reverseSweepOptimalShotLength", 16.2f);
        optimalShotTable.Add("reverseSweepOptimalShotFrame", 7);

        optimalShotTable.Add("coverDriveOptimalShotLength", 17.6f);
        optimalShotTable.Add("coverDriveOptimalShotFrame", 6);

        optimalShotTable.Add("defenseOptimalShotLength", 16.8f);
        optimalShotTable.Add("defenseOptimalShotFrame", 7);

        optimalShotTable.Add("hookShotOptimalShotLength", 16.9f);
        optimalShotTable.Add("hookShotOptimalShotFrame", 7);

        optimalShotTable.Add("legGlanceOptimalShotLength", 17.0f);
        optimalShotTable.Add("legGlanceOptimalShotFrame", 6);

        optimalShotTable.Add("offDriveOptimalShotLength", 17.2f);
        optimalShotTable.Add("offDriveOptimalShotFrame", 6);

        optimalShotTable.Add("onDriveOptimalShotLength", 17.2f);
        optimalShotTable.Add("onDriveOptimalShotFrame", 6);

        optimalShotTable.Add("pullShotOptimalShotLength", 16.8f);
        optimalShotTable.Add("pullShotOptimalShotFrame", 8);

        optimalShotTable.Add("sweepOptimalShotLength", 16.2f);
        optimalShotTable.Add("sweepOptimalShotFrame", 6);

        optimalShotTable.Add("loftOffSideOptimalShotLength", 16.2f);
        optimalShotTable.Add("loftOffSideOptimalShotFrame", 14);

        optimalShotTable.Add("loftLegSideOptimalShotLength", 16.4f);
        optimalShotTable.Add("loftLegSideOptimalShotFrame", 14);
        optimalShotTable.Add("loftStraightOptimalShotLength", 16.2f);
        optimalShotTable.Add("loftStraightOptimalShotFrame", 15);

        optimalShotTable.Add("insideOutCoverDriveOptimalShotLength", 17.4f);
        optimalShotTable.Add("insideOutCoverDriveOptimalShotFrame", 4);


        optimalShotTable.Add("lateSquareDriveOptimalShotLength", 17.7f);
        optimalShotTable.Add("lateSquareDriveOptimalShotFrame", 6);

        optimalShotTable.Add("legGlanceYorkerLengthOptimalShotLength", 17.5f);
        optimalShotTable.Add("legGlanceYorkerLengthOptimalShotFrame", 7);

        optimalShotTable.Add("backFootStraightDriveOptimalShotLength", 17.5f);
        optimalShotTable.Add("backFootStraightDriveOptimalShotFrame", 15);

        optimalShotTable.Add("backFootDefenseHighBallOptimalShotLength", 17.8f);
        optimalShotTable.Add("backFootDefenseHighBallOptimalShotFrame", 22);

        optimalShotTable.Add("frontFootOffSideDefenseOptimalShotLength", 17);
        optimalShotTable.Add("frontFootOffSideDefenseOptimalShotFrame", 15);

        optimalShotTable.Add("extraCoverDriveOptimalShotLength", 17.2f);
        optimalShotTable.Add("extraCoverDriveOptimalShotFrame", 20);

        optimalShotTable.Add("lateCutLowHeightOptimalShotLength", 18.1f);
        optimalShotTable.Add("lateCutLowHeightOptimalShotFrame", 27);

        optimalShotTable.Add("backFootOffDriveOptimalShotLength", 18.1f);
        optimalShotTable.Add("backFootOffDriveOptimalShotFrame", 12);

        optimalShotTable.Add("backFootOnDriveOptimalShotLength", 17.9f);
        optimalShotTable.Add("backFootOnDriveOptimalShotFrame", 18);

        optimalShotTable.Add("paddleSweepOptimalShotLength", 16.7f);
        optimalShotTable.Add("paddleSweepOptimalShotFrame", 19);

        optimalShotTable.Add("lowPullShotOptimalShotLength", 17.5f);
        optimalShotTable.Add("lowPullShotOptimalShotFrame", 22);

        // Power and back-foot variants have separate entries with their own lengths and frames.
        // They do not reuse the values of the base shots listed above.
        optimalShotTable.Add("straightDrivePowerShotOptimalShotLength", 18.1f);
        optimalShotTable.Add("straightDrivePowerShotOptimalShotFrame", 17);

        optimalShotTable.Add("powerfulSweepShotOptimalShotLength", 17.1f);
        optimalShotTable.Add("powerfulSweepShotOptimalShotFrame", 20);

        optimalShotTable.Add("frontFootOffDriveOptimalShotLength", 16.8f);
        optimalShotTable.Add("frontFootOffDriveOptimalShotFrame", 17);

    }
}
