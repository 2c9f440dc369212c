/*
 * Drives fielder10 through a per-call state machine keyed by the string field fielder10Action. It
 * is called repeatedly, since movement is scaled by Time.deltaTime. The fielder either runs in and
 * picks up a defended or padded ball, or sprints to a stumping spot, waits for a throw and
 * collects it, possibly breaking the stumps for a run-out appeal. Run-out and LBW appeals hand the
 * view to umpireCamera and animate mainUmpire. Each path ends by reporting the ball through
 * interfaceConnector.UpdateCurrentBall and clearing fielder10Action, after which no branch matches
 * until the state is set again.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class GroundController : MonoBehaviour {
	
	//ENABLE BOWLER
	public void ActivateBowler()
	{
		// Nothing happens unless canActivateBowler is set; branch order matters, because the first
		// condition is tested before fielder10Action, so its inner states win over later branches
		// with the same name.
		if(canActivateBowler == true)
		{
			// Since && binds tighter than ||, this reads as (defensive shot AND shotSuccess) OR
			// (onPads AND no lbwAppeal); a padded ball with lbwAppeal set falls through so the
			// "lbwAppeal" state below can run.
			if((shotPlayed == "defense" || shotPlayed == "backFootDefenseHighBall" || shotPlayed == "frontFootOffSideDefense") && ballStatus == "shotSuccess" || ballStatus == "onPads" && !lbwAppeal)
			{
				if(fielder10Action == "idle")
				{
					// The next test is a plain if, not else-if, so the fielder starts moving
					// toward the ball in the same call that switches him to "run".
					fielder10Action = "run";
					fielder10.animation.CrossFade("run");
				}
				if(fielder10Action == "run")
				{
					// Each call steps the fielder along the angle to the ball by fielderSpeed
					// times the frame time, applying the x and z parts separately with y kept.
					float angle = AngleBetweenTwoGameObjects(fielder10, ball);						//angle between two gameobject
					fielder10.transform.position = new Vector3(fielder10.transform.position.x + Mathf.Cos(angle * DEG2RAD) * fielderSpeed * Time.deltaTime, fielder10.transform.position.y, fielder10.transform.position.z);
					fielder10.transform.position = new Vector3(fielder10.transform.position.x, fielder10.transform.position.y, fielder10.transform.position.z + Mathf.Sin(angle * DEG2RAD) * fielderSpeed * Time.deltaTime);
					// Looking at the ball's point at height 0 keeps the fielder upright instead of
					// tilting toward a raised ball.
					fielder10.transform.LookAt(new Vector3(ball.transform.position.x, 0, ball.transform.position.z));
					// Within 1 unit the run ends; this distance helper name suggests a
					// ground-plane measure, so height would not count.
					if(DistanceBetweenTwoVector2(fielder10, ball) < 1)
					{
						fielder10Action = "pickupAttempt";
						fielder10.animation.CrossFade("lowCatch");
						// Speed 5 plays the catch clip five times faster; it is set back to 1 once
						// the pickup registers.
						fielder10.animation["lowCatch"].speed = 5;
					}
				}
				else if(fielder10Action == "pickupAttempt")
				{
					// The pickup counts once frame 16 in seconds, divided by the clip's current
					// time, reaches that clip time; e.g. 0.5 s and a clip time of 0.4 give 1.25,
					// which passes.
					int frameNo = 16;
					float time = frameNo / animationFPS;
					float normalizeTime = time / fielder10.animation["lowCatch"].time;
					if(normalizeTime >= fielder10.animation["lowCatch"].time)
					{
						fielder10Action = "pickedup";
						fielder10Ball.renderer.enabled = true;
						fielder10.animation["lowCatch"].speed = 1;
						// The match ball is hidden and paused while the copy in the fielder's hand
						// is shown, so only one ball is visible.
						ShowBall(false);
						pauseTheBall = true;
						stopTheFielders = true;
					}
				}
				else if(fielder10Action == "pickedup")
				{
					// Waits until the catch clip's time reads 0 before turning away, so the pickup
					// animation is not cut short.
					if(fielder10.animation["lowCatch"].time == 0)
					{
						// The turn toward stump1 uses the computed angle plus 90 degrees and takes
						// 0.2 s through iTween.
						float y = AngleBetweenTwoGameObjects(fielder10, stump1) + 90;
						iTween.RotateTo(fielder10, new Hashtable() {{"y", y}, {"time", 0.2f}});
						fielder10.animation.Play("idle");
						stayStartTime = Time.time;
						fielder10Action = "end";
					}
				}
				else if(fielder10Action == "end")
				{
					// This stay is half a second shorter than the other waits; with
					// timeBetweenBalls of 2 the report comes 1.5 s after the pickup.
					if(stayStartTime - 0.5f + timeBetweenBalls < Time.time)
					{
						fielder10Action = string.Empty;
						// A defended or padded ball reports 0 runs; the three calls differ only in
						// their first and fourth arguments, chosen by noBall and freeHit.
						if(interfaceConnector != null)
						{
							if(noBall == true)
							{
								interfaceConnector.UpdateCurrentBall(0, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(freeHit == true)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(!noBall && !freeHit)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
						}
					}
				}
			}
			else if(ballStatus == "shotSuccess" && shotPlayed != "defense" && shotPlayed != "backFootDefenseHighBall" && shotPlayed != "frontFootOffSideDefense" && fielder10Action == "idle")
			{
				// A non-defensive shot sends an idle fielder to one of four stumping spots, chosen
				// in the order tested.
				fielder10.animation.CrossFade("run");
				// Bands are tested top to bottom: 30 to 150 is straight, then a ball behind the
				// fielder in z, then 150 to 270 is off side, and anything else is leg side; an
				// angle of exactly 150 counts as straight.
				if(ballAngle >= 30 && ballAngle <= 150)
				{
					postBattingStumpFielderDirection = "straight";
					// The oncomplete message is sent to the ball object, not to fielder10, when
					// the 1 s linear move ends.
					iTween.MoveTo(fielder10, new Hashtable() {{"position", fielderStraightBallStumping.transform.position}, {"time", 1f}, {"easetype", "linear"}, {"oncomplete", "EnableFielder10ToCollectBall"}, {"oncompletetarget", ball}});
					fielder10.transform.LookAt(fielderStraightBallStumping.transform);
				}
				else if(ball.transform.position.z < fielder10.transform.position.z)
				{
					postBattingStumpFielderDirection = "straightDown";
					// This spot is nearer, so the move takes 0.7 s instead of 1 s.
					iTween.MoveTo(fielder10, new Hashtable() {{"position", stump2Crease.transform.position}, {"time", 0.7f}, {"easetype", "linear"}, {"oncomplete", "EnableFielder10ToCollectBall"}, {"oncompletetarget", ball}});
					fielder10.transform.LookAt(stump2Crease.transform);
				}
				else if(ballAngle >= 150 && ballAngle <= 270)
				{
					postBattingStumpFielderDirection = "offSide";
					iTween.MoveTo(fielder10, new Hashtable() {{"position", fielderOffSideBallStumping.transform.position}, {"time", 1f}, {"easetype", "linear"}, {"oncomplete", "EnableFielder10ToCollectBall"}, {"oncompletetarget", ball}});
					fielder10.transform.LookAt(fielderOffSideBallStumping.transform);
				}
				else
				{
					postBattingStumpFielderDirection = "legSide";
					iTween.MoveTo(fielder10, new Hashtable() {{"position", fielderLegSideBallStumping.transform.position}, {"time", 1f}, {"easetype", "linear"}, {"oncomplete", "EnableFielder10ToCollectBall"}, {"oncompletetarget", ball}});
					fielder10.transform.LookAt(fielderLegSideBallStumping.transform);
				}
				// No branch below matches this state, so the fielder stays under iTween until the
				// completion callback switches him to "waitForBall".
				fielder10Action = "goToNonStickerStump";
			}
			else if(fielder10Action ==  "waitForBall")
			{
				// Both checks run; a wicket after a boundary finish replaces the idle pose with
				// the appeal and still leaves "finish".
				if(ballOnboundaryLine == true)
				{
					fielder10.animation.CrossFade("idle");
					fielder10Action = "finish";
				}
				if(ballResult == "wicket")
				{
					fielder10.animation.Play("appeal");
					fielder10Action = "finish";
				}
			}
			else if(fielder10Action == "waitToCollect")
			{
				int frameNo = 7;
				float time = frameNo / animationFPS;
				// The collect threshold is the distance the ball covers in 7 frames at
				// horizontalSpeed; e.g. 7/30 s at 15 units per second gives 3.5 units, so the clip
				// starts early enough to meet the ball.
				float normalizeTime = time * horizontalSpeed;
				if(DistanceBetweenTwoVector2(ball, fielder10) < normalizeTime)
				{
					// Once the collect begins, further runs are blocked both in game state and on
					// the interface.
					canTakeRun = false;
					if(interfaceConnector != null)
						interfaceConnector.EnableRun(false);
					if(runOut == true)
					{
						if(interfaceConnector != null)
						{
							interfaceConnector.PlayGameSound("Cheer");
							interfaceConnector.PlayGameSound("Bowled");
						}
						// The appeal is queued so it starts only when the stumping clip ends.
						fielder10.animation.Play("collectAndStump");
						fielder10.animation.PlayQueued("appeal");
						fielder10Action = "collectTheThrowAndStump";
					}
					else if(runOut == false)
					{
						fielder10.animation.Play("collectAndStand");
						fielder10Action = "collectTheThrow";
						
					}
				}
			}
			else if(fielder10Action == "collectTheThrow" || fielder10Action == "collectTheThrowAndStump")
			{
							
				// Catching needs the ball within 1 unit, checked on each call until it arrives.
				if(DistanceBetweenTwoVector2(ball, fielder10) < 1)
				{
					// Clearing ballStatus keeps the first branch from matching, so the "end" state
					// set below is handled by the later branch that reports currentBallNoOfRuns.
					ballStatus = string.Empty;
					pauseTheBall = true;
					fielder10Ball.renderer.enabled = true;
					ShowBall(false);
					if(fielder10Action == "collectTheThrow")
					{
						// Random.Range with ints excludes 10, so values 3 to 9 pass, 7 of 9 cases;
						// commentary also needs a pickup within 55 and no bounce on the throw.
						if(shortestBallPickupDistance <= 55 && UnityEngine.Random.Range(1, 10) > 2)
						{
							if(interfaceConnector != null && throwingFirstBounceDistance == 0)
								interfaceConnector.PlayCommentarySound("GoodFielding/A very good throw");
						}
						stayStartTime = Time.time;
						fielder10Action = "end";
					}
					else if(fielder10Action == "collectTheThrowAndStump")
					{
						int frameNo = 10;
						fielder10.transform.LookAt(stump2Spot.transform);
						
						// Same timing test as the pickup above, using frame 10 of the stumping
						// clip.
						float time = (float)frameNo / animationFPS;
						float normalizeTime = time / fielder10.animation["collectAndStump"].time;
						
						if(normalizeTime >= fielder10.animation["collectAndStump"].time)
						{
							// runOut is latched into isRunOut here; the appeal states read only
							// the latched value.
							isRunOut = runOut;
							stayStartTime = Time.time;
							fielder10Action = "runOutAppeal";
							
							// Values 6 to 9 pass, so this commentary plays in 4 of 9 run-outs.
							if(isRunOut == true && UnityEngine.Random.Range(1, 10) > 5 && interfaceConnector != null)
							{
								interfaceConnector.PlayCommentarySound("RunOut/Poor running between");
							}							
							// The stump animation follows the spot chosen when the fielder set
							// off.
							if(postBattingStumpFielderDirection == "straight")
							{
								stump2.animation.Play("legSideStumping");
							}
							else if(postBattingStumpFielderDirection == "straightDown")
							{
								stump2.animation.Play("offSideStumping");
							}
							else if(postBattingStumpFielderDirection == "offSide")
							{
								stump2.animation.Play("fielderRunoutAway");
							}
							else if(postBattingStumpFielderDirection == "legSide")
							{
								stump2.animation.Play("fielderRunoutIn");
							}
						}
					}
				}
			}
			else if(fielder10Action == "end")
			{
				// Reports after 1 s plus timeBetweenBalls, with the runs actually taken.
				if(stayStartTime + 1 + timeBetweenBalls < Time.time)
				{
					fielder10Action = string.Empty;
					if(interfaceConnector != null)
					{
						if(noBall == true)
						{
							interfaceConnector.UpdateCurrentBall(0, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
						}
						else if(freeHit == true)
						{
							interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
						}
						else if(!noBall && !freeHit)
						{
							interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
						}
					}
				}
			}
			else if(fielder10Action == "runOutAppeal")
			{
				// After the stay, the scene switches from the match cameras to the umpire view.
				if(stayStartTime + 1 + timeBetweenBalls < Time.time)
				{
					stayStartTime = Time.time;
					fielder10Action = "waitForResult";
					
					previewCamera.enabled = false;
					mainCamera.enabled = false;
					rightSideCamera.enabled = false;
					leftSideCamera.enabled = false;
					// The umpire camera is enabled only when ARModeSelected is 0, but it is still
					// placed and tweened in any mode.
					if(CONTROLLER.ARModeSelected == 0)
						umpireCamera.enabled = true;
					
					umpireCamera.transform.position = stump2Crease.transform.position;
					// The camera starts 1.5 high at the crease and rises 0.5 over 2 s.
					umpireCamera.transform.position = new Vector3(umpireCamera.transform.position.x, 1.5f, umpireCamera.transform.position.z);
					iTween.MoveTo(umpireCamera.gameObject, new Hashtable() {{"y", umpireCamera.transform.position.y + 0.5f}, {"time", 2}, {"easetype", "easeInOutSine"}});
					
					if(isRunOut == true)
					{
						mainUmpire.animation.Play("runOut");
						if(interfaceConnector != null)
							interfaceConnector.PlayGameSound("Cheer");
						waitForCommentary = true;
					}
					else
					{
						mainUmpire.animation.Play("notRunOut");
						if(interfaceConnector != null)
							interfaceConnector.PlayGameSound("Beaten");
					}
					
					
					// The umpire and camera are turned to yaws 180 degrees apart, and the camera
					// is shifted 1 unit sideways, so it faces him from either side.
					if(umpireRunDirection == 1)			//REVERSE DIRECTION
					{
						mainUmpire.transform.position = umpireLeftSideSpot.transform.position;
						mainUmpire.transform.eulerAngles = new Vector3(mainUmpire.transform.eulerAngles.x, 90, mainUmpire.transform.eulerAngles.z);
						umpireCamera.transform.eulerAngles = new Vector3(umpireCamera.transform.eulerAngles.x, 270, umpireCamera.transform.eulerAngles.z);
						umpireCamera.transform.position = new Vector3(umpireCamera.transform.position.x - 1, umpireCamera.transform.position.y, umpireCamera.transform.position.z);	
					}
					else
					{
						mainUmpire.transform.localScale = new Vector3(1, 1, 1);
						mainUmpire.transform.position = umpireRightSideSpot.transform.position;
						mainUmpire.transform.eulerAngles = new Vector3(mainUmpire.transform.eulerAngles.x, 270, mainUmpire.transform.eulerAngles.z);
						umpireCamera.transform.eulerAngles = new Vector3(umpireCamera.transform.eulerAngles.x, 90, umpireCamera.transform.eulerAngles.z);
						umpireCamera.transform.position = new Vector3(umpireCamera.transform.position.x + 1, umpireCamera.transform.position.y, umpireCamera.transform.position.z);
					}
				}
			}
			else if(fielder10Action == "waitForResult")
			{
				// waitForCommentary is cleared on first play, so the commentary plays once, 1 s
				// into the result.
				if(isRunOut == true && waitForCommentary == true && stayStartTime + 1 + timeBetweenBalls < Time.time)
				{
					waitForCommentary = false;
					if(interfaceConnector != null)
						interfaceConnector.PlayCommentarySound("RunOut/And there goes");
				}
				// The decision is reported 3 s plus timeBetweenBalls after the umpire's signal.
				if(stayStartTime + 3 + timeBetweenBalls < Time.time)
				{
					if(isRunOut == true)
					{
						int StrikerOut;
						// Even runs mark the striker out, odd runs the non-striker; e.g. 1 run
						// gives NonStrikerIndex. Every call below passes StrikerOut.
						if(currentBallNoOfRuns % 2 == 0)
						{
							StrikerOut = CONTROLLER.StrikerIndex;
						}
						else
						{
							StrikerOut = CONTROLLER.NonStrikerIndex;
						}
						fielder10Action = string.Empty;
						if(interfaceConnector != null)
						{
							if(noBall == true)
							{
								// The run-out reports differ from the not-out ones by the 1, 4 and
								// 1 arguments and the dismissed index.
								interfaceConnector.UpdateCurrentBall(0, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 1, 4, CONTROLLER.CurrentBowlerIndex, 1, StrikerOut, false);
							}
							else if(freeHit == true)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 1, 4, CONTROLLER.CurrentBowlerIndex, 1, StrikerOut, false);
							}
							else if(!noBall && !freeHit)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 1, 4, CONTROLLER.CurrentBowlerIndex, 1, StrikerOut, false);
							}
						}
					}
					else
					{
						fielder10Action = string.Empty;
						if(interfaceConnector != null)
						{
							if(noBall == true)
							{
								interfaceConnector.UpdateCurrentBall(0, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(freeHit == true)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(!noBall && !freeHit)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
						}
					}
				}
			}
			else if(fielder10Action == "lbwAppeal")
			{
				// The LBW view starts 1.5 s plus timeBetweenBalls after the appeal began.
				if(stayStartTime+1.5f +timeBetweenBalls < Time.time)
				{
					ResetFielders();
					stayStartTime = Time.time;
					fielder10Action = "waitForLbwResult";
					
					previewCamera.enabled = false;
					mainCamera.enabled = false;
					rightSideCamera.enabled = false;
					leftSideCamera.enabled = false;
					if(CONTROLLER.ARModeSelected == 0)
						umpireCamera.enabled = true;
					
					// The camera sits at the umpire's spot, raised to 2 and moved 3 along z,
					// turned to yaw 180.
					umpireCamera.transform.position = mainUmpire.transform.position;
					umpireCamera.transform.position = new Vector3(umpireCamera.transform.position.x, 2, umpireCamera.transform.position.z);
					umpireCamera.transform.position = new Vector3(umpireCamera.transform.position.x, umpireCamera.transform.position.y, umpireCamera.transform.position.z + 3);
					umpireCamera.transform.eulerAngles = new Vector3(umpireCamera.transform.eulerAngles.x, 180, umpireCamera.transform.eulerAngles.z);
					if(LBW == true)
					{
						// On a no-ball or free hit the umpire signals not out even when LBW is
						// set, and the dismissal commentary is kept for a legal ball.
						if(noBall == true || freeHit == true)
						{
							mainUmpire.animation.Play("notOut");
						}
						if(!noBall && !freeHit)
						{
							mainUmpire.animation.Play("out2");
							waitForCommentary = true;
						}
					}
					else
					{
						mainUmpire.animation.Play("notOut");
						if(interfaceConnector != null)
							interfaceConnector.PlayGameSound("Beaten");
					}
				}
			}
			else if(fielder10Action == "waitForLbwResult")
			{
				// The offset is -0.1, so this commentary can play almost as soon as
				// timeBetweenBalls allows.
				if(LBW == true && waitForCommentary == true && stayStartTime - 0.1f + timeBetweenBalls < Time.time)
				{
					waitForCommentary = false;
					if(interfaceConnector != null)
						interfaceConnector.PlayCommentarySound("RunOut/And there goes");
				}
				if(stayStartTime + 2 + timeBetweenBalls < Time.time)
				{
					if(LBW == true)
					{
						fielder10Action = string.Empty;
						if(interfaceConnector != null)
						{
							if(noBall == true)
							{
								interfaceConnector.UpdateCurrentBall(0, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(freeHit == true)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(!noBall && !freeHit)
							{
								// Only a legal delivery reports the LBW dismissal, naming the
								// striker; every LBW report carries 0 runs.
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 1, 2, CONTROLLER.CurrentBowlerIndex, 0, CONTROLLER.StrikerIndex, false);
							}
						}
					}
					else
					{
						fielder10Action = string.Empty;
						if(interfaceConnector != null)
						{
							if(noBall == true)
							{
								interfaceConnector.UpdateCurrentBall(0, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else if(freeHit == true)
							{
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
							else
							{
								interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
							}
						}
					}
				}
			}
		}
	}
	
	
	
	
	
	//BALLS ARRIVES AFTER BOWLED
	public void EnableFielder10ToCollectBall()
	{
		// Reached through the iTween completion message; the fielder faces the ball at ground
		// level and waits for it.
		fielder10.animation.Play("wait2Collect");
		fielder10.transform.LookAt(new Vector3(ball.transform.position.x, 0, ball.transform.position.z));
		fielder10Action = "waitForBall";
	}
}
