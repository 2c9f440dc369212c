/*
 * Runs each frame of a cricket delivery on the ground. Update reads input, then acts on the
 * integer action phase: 3 while the ball travels to the batsman and 4 after a shot. Both phases
 * drive RunnerActions and the camera, boundary, shadow and preview updates. OnCustomTriggerEnter
 * reacts to trigger contacts by collider name and ballStatus, and a successful bat contact moves
 * action from 3 to 4. BowlNextBall prepares each ball and ends in ResetAll, directly or after the
 * four-second no-ball sequence in freehitscenario. The runner state machine depends on
 * nonStickerStatus/stickerStatus, the takeRun/canTakeRun flags and currentBallNoOfRuns.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GroundController : MonoBehaviour
{
	/// <summary>
	/// A per-frame state machine for the two batsmen, driven by the string statuses. Only
	/// nonStickerStatus decides when a run may start. The non-sticker moves toward increasing z and
	/// is the only one whose arrival counts a run. The sticker moves toward decreasing z, and its
	/// statuses only drive its own movement and animation.
	/// </summary>
	public virtual void  RunnerActions (){
		if(nonStickerStatus=="getReady"){
			// The batsmen leave "getReady" once the ball has passed the stump1 crease in z, or as
			// soon as a shot has connected.
			if(ball.transform.position.z>stump1Crease.transform.position.z || ballStatus=="shotSuccess"){
				stickerStatus="backToCrease";
				nonStickerStatus="backToCrease";
				runner.animation.Play("backToCrease");
			}
		}
		Vector3 v31;
		Vector3 v32;
		// takeRun is cleared here, so one request starts one run. A request made mid-run waits
		// until the non-sticker is back at the crease or halting.
		if(canTakeRun==true && takeRun==true && (nonStickerStatus=="backToCrease"||nonStickerStatus=="comeToHalt")){
			takeRun=false; 
			takingRun=true;
			runOut=true;
			nonStickerSpeed=8;
			stickerSpeed=8;
			stickerStatus="run";
			nonStickerStatus="run";
			
			//SET sticker & non sticker
			Vector3 v3;
			// The parity of completed runs tells which body is at which end. With 0 runs the
			// batsman is the sticker and faces yaw 180. After 1 run they have swapped ends, so the
			// runner is the sticker and both face yaw 0.
			if(currentBallNoOfRuns%2==0){
				sticker=batsman; 
				nonSticker=runner;
				//Turning Sticker
				v3=sticker.transform.eulerAngles;
				v3.y = 180;
				sticker.transform.eulerAngles=v3;
				//Turning NonSticker
				v3=nonSticker.transform.eulerAngles;
				v3.y = 180;
				nonSticker.transform.eulerAngles=v3;
				//Update runner angle for completed run
				stickerRunningAngle=AngleBetweenTwoGameObjects(sticker,RHBStickerRunningSpot);
				nonStickerRunningAngle=AngleBetweenTwoGameObjects(nonSticker,runnerNonStickerRunningSpot);
			}else{
				sticker=runner;
				nonSticker=batsman;
				//Turning Sticker
				v3=sticker.transform.eulerAngles;
				v3.y = 0;
				sticker.transform.eulerAngles=v3;
				//Turning NonSticker
				v31=nonSticker.transform.eulerAngles;
				v31.y = 0;
				nonSticker.transform.eulerAngles=v31;
				//Update runner angle for completed run
				stickerRunningAngle=AngleBetweenTwoGameObjects(sticker,runnerStickerRunningSpot);
				nonStickerRunningAngle=AngleBetweenTwoGameObjects(nonSticker,RHBNonStickerRunningSpot);
			}
			//Play run
			sticker.animation.Play("run");
			nonSticker.animation.CrossFade("run");
			// Only the first run of the ball starts the umpire running. umpireRunDirection (1 or
			// -1, set on bat contact) goes into localScale.x, which mirrors the umpire model
			// toward that side.
			if(currentBallNoOfRuns==0){
				if(CONTROLLER.ARModeSelected==0)
					previewCamera.enabled=true;
				v32=mainUmpire.transform.localScale;
				v32.x=umpireRunDirection;
				mainUmpire.transform.localScale=v32;
				mainUmpire.animation.Play("run");	
				mainUmpire.animation["run"].speed=1.5f;
			}
		}else if (nonStickerStatus=="run" || nonStickerStatus=="reachTheCrease"){
			//Move non sticker forward
			v31=nonSticker.transform.position;
			// Each frame adds cos(angle)*speed*dt to x and sin(angle)*speed*dt to z. For example,
			// angle 90, speed 8 and dt 0.02 add 0.16 to z and nothing to x.
			v31.x=nonSticker.transform.position.x+Mathf.Cos(nonStickerRunningAngle*DEG2RAD)*nonStickerSpeed*Time.deltaTime;
			nonSticker.transform.position=v31;
			v31=nonSticker.transform.position;
			v31.z=nonSticker.transform.position.z+Mathf.Sin(nonStickerRunningAngle*DEG2RAD)*nonStickerSpeed*Time.deltaTime;
			nonSticker.transform.position=v31;
			//Play to reachTheCrease animation
			if(nonSticker.transform.position.z>nonStickerNearCreaseSpot.transform.position.z&& nonStickerStatus=="run"){
				interfaceConnector.ReachedCrease();
				nonStickerStatus="reachTheCrease";
				nonSticker.animation.CrossFade("reachTheCrease");
			}
			// Passing the reach spot finishes the run. It is counted unless a run-out or boundary
			// flag is set, and the status changes at once, so it is counted only once. The new
			// count flips the parity used to pick the sticker for the next run.
			if(nonSticker.transform.position.z>nonStickerReachSpot.transform.position.z){
				runOut=false;
				if(!isRunOut && !ballOnboundaryLine)
					currentBallNoOfRuns++;
				nonStickerStatus="comeToHalt";
			}
		}else if (nonStickerStatus=="comeToHalt"){
			v31=nonSticker.transform.position;
			v31.x=nonSticker.transform.position.x+Mathf.Cos(nonStickerRunningAngle*DEG2RAD)*nonStickerSpeed*Time.deltaTime;
			nonSticker.transform.position=v31;
			v31=nonSticker.transform.position;
			v31.z=nonSticker.transform.position.z+Mathf.Sin(nonStickerRunningAngle*DEG2RAD)*nonStickerSpeed*Time.deltaTime;
			nonSticker.transform.position=v31;
			// The speed decays by a factor of (100-70*dt)/100 per frame. At dt 0.02 that is 0.986,
			// so speed 8 drops below 3 after about 70 frames, or 1.4 seconds.
			nonStickerSpeed*=(100-70*Time.deltaTime)/100;
			// Speed snaps to 0 below 3. Because 0 stays 0 under the decay, the !=0 test stops
			// postRunIdle from being cross-faded again on every later frame.
			if(nonStickerSpeed<3 && nonStickerSpeed!=0){
				nonStickerSpeed=0;
				nonSticker.animation.CrossFade("postRunIdle");
			}
		}
		
		//For Sticker
		if(stickerStatus=="run" || stickerStatus=="reachTheCrease"){
			//Move sticker forward
			v32=sticker.transform.position;
			// Same movement rule as the non-sticker. The crease checks below use "<" because the
			// sticker runs toward decreasing z.
			v32.x=sticker.transform.position.x+Mathf.Cos(stickerRunningAngle*DEG2RAD)*stickerSpeed*Time.deltaTime;
			sticker.transform.position=v32;
			v32=sticker.transform.position;
			v32.z=sticker.transform.position.z+Mathf.Sin(stickerRunningAngle*DEG2RAD)*stickerSpeed*Time.deltaTime;
			sticker.transform.position=v32;
			//Play to reachTheCrease animation
			if(sticker.transform.position.z<stickerNearCreaseSpot.transform.position.z && stickerStatus=="run"){
				stickerStatus="reachTheCrease";
				sticker.animation.CrossFade("reachTheCrease");
			}
			// Reaching the spot only starts the sticker's slowdown; runs are tallied from the
			// non-sticker alone.
			if(sticker.transform.position.z<stickerReachSpot.transform.position.z)
				stickerStatus="comeToHalt";
		}else if (stickerStatus=="comeToHalt"){
			v32=sticker.transform.position;
			v32.x=sticker.transform.position.x+Mathf.Cos(stickerRunningAngle*DEG2RAD)*stickerSpeed*Time.deltaTime;
			sticker.transform.position=v32;
			v32=sticker.transform.position;
			v32.z=sticker.transform.position.z+Mathf.Sin(stickerRunningAngle*DEG2RAD)*stickerSpeed*Time.deltaTime;
			sticker.transform.position=v32;
			// Same per-frame decay and snap to idle as the non-sticker.
			stickerSpeed*=(100-70*Time.deltaTime)/100;
			if(stickerSpeed<3 && stickerSpeed!=0){
				stickerSpeed=0;
				sticker.animation.CrossFade("postRunIdle");
			}
		}
	}

	public virtual void  SkipIntro (){
		playIntro=false;
	}

	/// <summary>
	/// Rotate with a vector uses the pivot's own axes, turning introRotationSpeed degrees per
	/// second of scaled time. It is skipped when an AR mode is selected.
	/// </summary>
	public virtual void  ShowIntro (){
		if(CONTROLLER.ARModeSelected==0)
			introCameraPivot.transform.Rotate(Vector3.up*Time.deltaTime*introRotationSpeed);		
	}	

	public virtual void  GetInputs (){
		GetBattingInput();
	}	

	/// <summary>
	/// The ball shadow and the preview refresh on every call; the remaining shadows refresh only
	/// when showShadows is set.
	/// </summary>
	public virtual void  UpdateShadowsAndPreview (){
		UpdateBallShadow();
		UpdatePreview();
		if(showShadows==true){
			UpdateShadow();
		}		
	}	

	/// <summary>
	/// Input and batsman status are handled before the phase handler, so the handler sees this
	/// frame's input. Cases 10 and 20, and any unlisted value, run no phase work.
	/// </summary>
	public virtual void  Update (){
		GetInputs();
		UpdateBatsmanStatus();
		switch (action){
			case -2:
				UpdateShadowsAndPreview();
				break;
			case -1:
				ShowIntro();
				break;
			case 0:
				BatsmanWaiting();
				break;
			case 1:
				BowlerWaiting();
				break;
			case 2:
				UserChangingBowlingSpot();
				UpdateShadowsAndPreview();
				break;
			case 3:
				// Phase 3 also calls RunnerActions, so the batsmen can leave "getReady" as soon as
				// the ball passes the crease, before any shot.
				WicketKeeperPreBattingActions();
				BowlingBallMovement();
				FindBatsmanCanMakeShot();
				ExecuteTheShot();
				RunnerActions();
				ActivateBowler();
				LookForMainCameraTopDownView();
				ScanForBoundaryOrSix();
				UpdateShadowsAndPreview();
				break;
			case 4:	
				BattingBallMovement();			
				ActivateFielders();
				ActivateBowler();
				LookForRunByComputerBatsman();
				CommentaryForShotMade();
				ThrowingBallMovement();
				WicketKeeperPostBattingActions();				
				RunnerActions();
				LookForMainCameraTopDownView();
				ScanForBoundaryOrSix();
				UpdateShadowsAndPreview();
				break;
			case 5:
				// While action stays 5, a new tutorial coroutine is started on every frame.
				StartCoroutine(tutorialModeBatting());
				break;
			case 10:
				break;
			case 20:
				break;
		}		
		
		// Tutorial steps run only while the user's team bats. With tutorialOn 0, BattingTut(4) is
		// started every frame. With tutorialOn 1 and tutorialTurnedOff 1, stages 1, 4 and 3
		// advance to 4, 5 and 6; the 4 to 5 step waits until the non-sticker is in "getReady".
		if(CONTROLLER.BattingTeamIndex==CONTROLLER.myTeamIndex){
			//tutorial code
			if(tutorialOn==0){
				tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));
				tutorialTurnedOff=1;
			}
			if(tutorialOn==1){
				if(tutorialTurnedOff==1){
					if(tutorialStage==1){
						tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(1));
						tutorialStage=4;
					}
					else if(tutorialStage==4 && nonStickerStatus=="getReady"){
						tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(2));
						tutorialStage=5;
					}
					else if(tutorialStage==3){
						tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(3));
						tutorialStage=6;
					}
				}
				else if(tutorialOn==1 && tutorialStage==4){
					tutorialStage=1;
				}
				else if(tutorialOn==1 && tutorialStage==5){
					tutorialStage=2;
				}
				else if(tutorialOn==1 && tutorialStage==6){
					tutorialStage=3;
				}
			}
		}
	}

	/// <summary>
	/// The ad flag and ShowAd run on every trigger entry, before the collider is even checked.
	/// After that only the first matching branch below runs.
	/// </summary>
	public virtual void  OnCustomTriggerEnter (Collider other){
		CONTROLLER.CanShowAd=true;
		if(AdIntegrate.instance!=null){
			AdIntegrate.instance.ShowAd();
		}
		if(other.gameObject.name=="BatCollider" && ballStatus=="bowling" && ballStatus!="onPads"){
			bowlingSpotScript.HideBowlingSpot();
			// A leave, or no shot chosen, turns bat contact into nothing beyond hiding the bowling
			// spot.
			if(shotPlayed!="leave"&&shotPlayed!=string.Empty){
				// Switching the colliders off stops later contacts in this delivery from reaching
				// the bat, pad or stump1 branches.
				ActivateColliders(false);
				ActivateStadiumAndSkybox(true);			
				bowler.animation["BowlerRunupEdit"].speed=3;	
				Vector3 v31;
				// ballTimingOrigin takes the ball's x and z at contact but keeps its own height;
				// the contact height is kept separately for BallTiming.
				v31=ballTimingOrigin.transform.position;
				v31.x=ball.transform.position.x;
				ballTimingOrigin.transform.position=v31;
				v31=ballTimingOrigin.transform.position;
				v31.z=ball.transform.position.z;
				ballTimingOrigin.transform.position=v31;
				
				ballBatMeetingHeight=ball.transform.position.y;
				ballNoOfBounce=0;
				ballStatus="shotSuccess";
				if(interfaceConnector!=null)
					interfaceConnector.PlayGameSound("Bat");
				// The three defensive shots leave canTakeRun false, so RunnerActions never starts
				// a run after them.
				if(shotPlayed!="defense" && shotPlayed!="backFootDefenseHighBall" && shotPlayed!="frontFootOffSideDefense"){
					canTakeRun=true;	
					if(interfaceConnector!=null)
						interfaceConnector.EnableRun(true);
				}
				batsman.animation[batsmanAnimation].speed=1;
				BallTiming();
				MoveWicketKeeperToStumps();
				GetFieldersAngle();
				GetFieldersDistance();
				SetActiveFielders();
				//Set the umpire direction
				if(ballAngle<90 || ballAngle>270)
					umpireRunDirection=1;
				else
					umpireRunDirection=-1;
				// Both branches move to phase 4; when the user is batting, the tutorial coroutine
				// is also started.
				if(CONTROLLER.BattingTeamIndex==CONTROLLER.myTeamIndex){
					StartCoroutine(tutorialModeBatting());	
					action=4;
				}else{
					action=4;
				}
			}
		}
		else if(other.gameObject.name=="Stump1Collider" && ballStatus=="bowling"){
			ActivateColliders(false);		
			ActivateStadiumAndSkybox(true);
			ballStatus="bowled";
			StumpAnimation(stump1,ball.transform.position.x);						
			if(interfaceConnector!=null){
				interfaceConnector.PlayGameSound("Bowled");
				interfaceConnector.PlayGameSound("Cheer");}
			batsman.animation[batsmanAnimation].speed=1;
			bowler.animation["BowlerRunupEdit"].speed=3;
			makeFieldersToCelebrate(null);
			// A no-ball or free-hit delivery still breaks the stumps but gets the not-out signal.
			if(noBall==true||freeHit==true)
				mainUmpire.animation.Play("notOut");
			if(!freeHit && !noBall)
				mainUmpire.animation.Play("out2");
			ZoomCameraToUmpire();			
		}
		else if(other.gameObject.name=="Stump2Collider" && ballStatus=="shotSuccess"){
			StumpAnimation(stump2,ball.transform.position.x);
			if(interfaceConnector!=null)
				interfaceConnector.PlayGameSound("Bowled");
		}
		else if(other.gameObject.name=="Board" && ballStatus=="shotSuccess"){
			BallRebouncesFromBoundary();
		}
		else if(ballStatus=="bowling" && (other.gameObject.name=="LeftLowerLeg" || other.gameObject.name=="RightLowerLeg" || other.gameObject.name=="LeftUpperLeg" || other.gameObject.name=="RightUpperLeg" || other.gameObject.name=="LeftShoe" || other.gameObject.name=="RightShoe" || other.gameObject.name=="UpperBody")){
			ballStatus="onPads";
			DecreaseConfidenceLevel(ballStatus);
			ActivateColliders(false);		
			ActivateStadiumAndSkybox(true);
			batsman.animation[batsmanAnimation].speed=1;
			bowlingSpotScript.HideBowlingSpot();
			ballAngle=ballAngle+180+UnityEngine.Random.Range(-20,20);
			ballAngle%=360;			
			horizontalSpeed*=0.05f;
			ballProjectileAnglePerSecond*=1.5f;
			ballProjectileHeight*=0.5f;
			applyBallFriction=true;
			// An appeal needs the ball below 0.7 and the stump spot within 0.2 of x = 0. Out needs
			// the stricter 0.6 and 0.1. For example, y 0.65 with x 0.05 is an appeal but not out,
			// while y 0.5 with x 0.05 is both.
			if(ball.transform.position.y<0.7f && Mathf.Abs(ballSpotAtStump.transform.position.x)<0.2f){
				lbwAppeal=true;
				bowler.animation["BowlerRunupEdit"].speed=3;
				if(currentBowlerType=="fast")
					wicketKeeper.animation.Play("appealFast"); 
				else if(currentBowlerType=="spin")  
					wicketKeeper.animation.Play("appealSpin");
				makeFieldersToCelebrate(null);
				if(interfaceConnector!=null)
					interfaceConnector.PlayGameSound("Cheer");
				if(ball.transform.position.y<0.6f && Mathf.Abs(ballSpotAtStump.transform.position.x)<0.1f)
					LBW=true;
			}else{
				wicketKeeper.animation.Play("waitForBall");
				// Starting at the clip's end with speed -1 plays waitForBall in reverse.
				wicketKeeper.animation["waitForBall"].time=wicketKeeper.animation["waitForBall"].length;
				wicketKeeper.animation["waitForBall"].speed=-1;
			}
		}
	}

	/// <summary>
	/// contactPoint is the ball's x at impact, and the clip name is prefixed with
	/// currentBowlerType. For example, -0.07 with a fast bowler plays "fastOffStump". Values from
	/// 0.03 to 0.06 on either side fall through to "allThreeStumps".
	/// </summary>
	public virtual void StumpAnimation (GameObject stump, float contactPoint){
		if(contactPoint<-0.06f)
			stump.animation.Play(currentBowlerType+"OffStump");
		else if(contactPoint>0.06f)
			stump.animation.Play(currentBowlerType+"LegStump");
		else if(Mathf.Abs(contactPoint)<0.03f)
			stump.animation.Play(currentBowlerType+"MidStump");
		else
			stump.animation.Play("allThreeStumps");
	}	

	/// <summary>
	/// The bat, the body parts and stump1 are switched together. On isIphone3G the shoes and upper
	/// body stay off even when enabling.
	/// </summary>
	public virtual void  ActivateColliders (bool @bool){
		batCollider.active=@bool;
		leftLowerLegObject.active=@bool;
		rightLowerLegObject.active=@bool;
		leftUpperLegObject.active=@bool;
		rightUpperLegObject.active=@bool;
		leftShoeObject.active=@bool;
		rightShoeObject.active=@bool;
		upperBodyObject.active=@bool;	
		stump1Collider.active=@bool;
		if(isIphone3G==true){
			leftShoeObject.active=false;
			rightShoeObject.active=false;
			upperBodyObject.active=false;
		}
	}	

	/// <summary>
	/// Setting timeScale to 0 zeroes Time.deltaTime, which freezes all movement scaled by it.
	/// Unpausing turns every collider back on, whatever the current phase.
	/// </summary>
	public virtual void  GameIsPaused (bool pauseStatus){
		if(pauseStatus==true){
			Time.timeScale=0;
			ActivateColliders(false);
		}else{
			Time.timeScale=1;
			ActivateColliders(true);
		}
	}	

	/// <summary>
	/// Copies this ball's settings from CONTROLLER. For a left-handed bowler the spin types 1 and 2
	/// swap. A BowlerType other than 0, 1 or 2 leaves currentBowlerType unchanged.
	/// </summary>
	public virtual void  BowlNextBall (String batting, String bowling){
		battingBy=batting;
		bowlingBy=bowling;		
		currentBatsmanHand=CONTROLLER.StrikerHand;
		currentBowlerHand=CONTROLLER.BowlerHand;
		fieldRestriction=CONTROLLER.PowerPlay;
		hattrickBall=CONTROLLER.HattrickBall;
		spinValue=0;
		if(CONTROLLER.BowlerType==0){
			currentBowlerType="fast";		
		}else if(CONTROLLER.BowlerType==1||CONTROLLER.BowlerType==2){
			currentBowlerType="spin";
			currentBowlerSpinType=CONTROLLER.BowlerType;
			if(currentBowlerHand=="left"){
				if(currentBowlerSpinType==1)
					currentBowlerSpinType=2;
				else if(currentBowlerSpinType==2)
					currentBowlerSpinType=1;
			}
		}
		// With noBall set, ResetAll runs only after the four-second umpire signal in
		// freehitscenario.
		if(noBall==true){
				StartCoroutine(freehitscenario());
		}
		else
			ResetAll();
		//Computer fielding code
		if(CONTROLLER.BattingTeamIndex==CONTROLLER.myTeamIndex){
			if(fieldRestriction==false){
				if(CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal>7)
				{
					CONTROLLER.computerFielderChangeIndex=UnityEngine.Random.Range(8,11);
				}
				else if(CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal>5)
				{
					CONTROLLER.computerFielderChangeIndex=UnityEngine.Random.Range(6,8);
				}
				else 
				{
					CONTROLLER.computerFielderChangeIndex=UnityEngine.Random.Range(1,6);
				}
				
				ResetFielders();
			}
		}
	}

	/// <summary>
	/// The checks run in sequence within one call, so one call can pass through several stages.
	/// When runs are possible, stage 3 waits 2 seconds before showing BattingTut(4) and returning
	/// to stage 0; otherwise it does so at once.
	/// </summary>
	public virtual System.Collections.IEnumerator  tutorialModeBatting (){
		if(tutorialStage==0){
			tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(1));
			tutorialStage=1;			
		}
		if(ballReleased==true && tutorialOn==1){
			tutorialStage=2;
			tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));
		}
		if(batsmanTriggeredShot==true){
			tutorialStage=3;
			if(canTakeRun==true){
				tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(3));
				tutorialStage=3;
			}
			else
				tutorialStage=3;
		}
		if(tutorialStage==3){
			if(canTakeRun==true){
				yield return new WaitForSeconds(2);
				tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));
				tutorialStage=0;
			}
			else{
				tutorialAnimation.StartCoroutine(tutorialAnimation.BattingTut(4));
				tutorialStage=0;
			}
		}
	}

	public virtual void  turnOffTutorial (){
		tutorialOn=0;
	}

	public virtual void  turnOnTutorial (){
		tutorialOn=1;
	}	

	
	/// <summary>
	/// Shows only the umpire camera for the no-ball signal. A ball with no runs forces the default
	/// view: above the umpire's start position at height 2, 3 units along z, yaw 180 and a pitch of
	/// 5 to 9 degrees.
	/// </summary>
	public virtual System.Collections.IEnumerator  freehitscenario (){
		stayStartTime = Time.time;
		previewCamera.enabled=false;
		mainCamera.enabled=false;
		rightSideCamera.enabled=false;
		leftSideCamera.enabled=false;
		closeUpCamera.enabled=false;
		umpireCamera.enabled=true;
		Vector3 v3;
		//Change default umpire direction
		if(currentBallNoOfRuns==0)
			umpireRunDirection=0;
		if(umpireRunDirection==1){ //Stump 2
			umpireCamera.transform.position=stump2Crease.transform.position;			
			v3=umpireCamera.transform.position;
			v3.y=1.5f;
			umpireCamera.transform.position=v3;
			mainUmpire.transform.position=umpireLeftSideSpot.transform.position;
			v3=mainUmpire.transform.eulerAngles;
			v3.y = 90;
			mainUmpire.transform.eulerAngles=v3;
			v3=umpireCamera.transform.eulerAngles;
			v3.y = 270;
			umpireCamera.transform.eulerAngles=v3;		
			v3=umpireCamera.transform.position;
			v3.x=umpireCamera.transform.position.x-1;
			umpireCamera.transform.position=v3;			
		}else if(umpireRunDirection==-1){ // Stump 1
			// The camera sits at the stump2 crease at height 1.5 and is shifted 1 unit in x, as on
			// the other side, but it faces yaw 90 with the umpire on the right-side spot.
			umpireCamera.transform.position=stump2Crease.transform.position;	
			v3=umpireCamera.transform.position;
			v3.y=1.5f;
			umpireCamera.transform.position=v3;
			v3=mainUmpire.transform.localScale;
			v3.x=1;
			mainUmpire.transform.localScale=v3;
			mainUmpire.transform.position=umpireRightSideSpot.transform.position;
			v3=mainUmpire.transform.eulerAngles;
			v3.y = 270;
			mainUmpire.transform.eulerAngles=v3;
			v3=umpireCamera.transform.eulerAngles;
			v3.y = 90;
			umpireCamera.transform.eulerAngles=v3;	
			v3=umpireCamera.transform.position;
			v3.x=umpireCamera.transform.position.x+1;
			umpireCamera.transform.position=v3;
		}else{
			umpireCamera.transform.position=mainUmpireInitPosition;
			v3=umpireCamera.transform.position;
			v3.y=2;
			umpireCamera.transform.position=v3;
			v3=umpireCamera.transform.position;
			v3.z=umpireCamera.transform.position.z+3;
			umpireCamera.transform.position=v3;
			v3=umpireCamera.transform.eulerAngles;
			v3.y = 180;
			umpireCamera.transform.eulerAngles=v3;
			v3=umpireCamera.transform.eulerAngles;
			v3.x = 5+UnityEngine.Random.Range(0,5);
			umpireCamera.transform.eulerAngles=v3;
		}
		
		//Updates the Bowler Position for No ball Scenario
		if(currentBowlerType=="fast"){
			// The bowler's z is set per bowler type before the signal plays.
			v3=bowler.transform.position;
			v3.z=-6.659925f;
			bowler.transform.position=v3;
		}
		if(currentBowlerType=="spin"){
			v3=bowler.transform.position;
			v3.z=0.66f;
			bowler.transform.position=v3;
		}
		
		
		print("No ball Signal");
		mainUmpire.animation.Play("noBall");
		// PlayQueued starts freeHit after noBall ends. The 4-second wait is in scaled time, so
		// pausing delays ResetAll.
		mainUmpire.animation.PlayQueued("freeHit");
		yield return new WaitForSeconds(4);
		ResetAll();
	}		

	public virtual void  UpdatePreview (){
		// A new table of named positions is built on every call. Each key is added at most once,
		// as Hashtable.Add requires unique keys.
		Hashtable positions= new Hashtable();
		GameObject gm=null;
		positions.Add("Striker",batsman.transform.position);
		positions.Add("NonStriker",runner.transform.position);
		// Fielder indices 1 to 9 map to field_01 to field_09; fielder[0] is not sent.
		gm=fielder[1] as GameObject;
		positions.Add("field_01",gm.transform.position);
		gm=fielder[2] as GameObject;
		positions.Add("field_02",gm.transform.position);
		gm=fielder[3] as GameObject;
		positions.Add("field_03",gm.transform.position);
		gm=fielder[4] as GameObject;
		positions.Add("field_04",gm.transform.position);
		gm=fielder[5] as GameObject;
		positions.Add("field_05",gm.transform.position);
		gm=fielder[6] as GameObject;
		positions.Add("field_06",gm.transform.position);
		gm=fielder[7] as GameObject;
		positions.Add("field_07",gm.transform.position);
		gm=fielder[8] as GameObject;
		positions.Add("field_08",gm.transform.position);
		gm=fielder[9] as GameObject;
		positions.Add("field_09",gm.transform.position);
		
		// With shadows on, ShadowsArray[9] is sent as field_10 and also stands in for "Ball"
		// before release. With shadows off and the ball not released, no "Ball" entry is sent.
		if(showShadows==true){
			gm=ShadowsArray[9] as GameObject;
			positions.Add("field_10",gm.transform.position);
		}		
		if(ballReleased==true){
			positions.Add("Ball",ball.transform.position);
		}else if(showShadows==true){
			gm=ShadowsArray[9] as GameObject;
			positions.Add("Ball",gm.transform.position);
		}
		if(showShadows==true){
			gm=ShadowsArray[10] as GameObject;
			positions.Add("field_11",gm.transform.position);
		}
		if(interfaceConnector!=null)
			interfaceConnector.UpdatePreview(positions);
	}	

	public virtual void  GroundPreview (){
	}
}
