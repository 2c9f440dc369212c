/*
 * Runs the fielding side of each delivery by stepping every active fielder through a string state
 * machine kept in activeFielderAction. ActivateFielders uses Time.deltaTime, so it is meant to be
 * called every frame. Fielders run to the catching spot or their chase point, choose catch, pickup
 * or dive animations from the ball's height and timing, and on success hide the match ball and set
 * pauseTheBall and stopTheFielders. A catch leads through celebration and an umpire-camera shot to
 * an UpdateCurrentBall report; a pickup either ends the ball or rewrites the shared ball
 * projectile fields to throw to fielder10 or the wicket keeper. The distance and angle helpers
 * supply every movement step, and FindNewBowlingSpot places the bowling marker at random within
 * limit objects.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class GroundController : MonoBehaviour {
	/// <summary>
	/// Each slot in activeFielderNumber holds a fielder number that picks the fielder, its held
	/// ball and its chase point from three parallel collections, while activeFielderAction is
	/// indexed by the slot itself. The else-if chain lets each fielder run at most one state per
	/// call, so a state set here is first acted on in the next call.
	/// </summary>
	public virtual void ActivateFielders () {
		GameObject currentFielder;
		GameObject currentFielderBall;
		GameObject currentChasePoint;
		float angle;
		int fielderIndex = 0;
		for(; fielderIndex<activeFielderNumber.length; fielderIndex ++) {
			currentFielder = (GameObject)fielder[Convert.ToInt32(activeFielderNumber[fielderIndex])];
			currentFielderBall = (GameObject)fielderBall[Convert.ToInt32(activeFielderNumber[fielderIndex])];
			currentChasePoint = (GameObject)fielderChasePoint[Convert.ToInt32(activeFielderNumber[fielderIndex])];
			if (object.Equals(activeFielderAction[fielderIndex], "goForCatch")) {
				// A fielder within 0.17 units of the catching spot counts as arrived and switches
				// to waitToCatch.
				if (! ( DistanceBetweenTwoGameObjects(currentFielder,ballCatchingSpot) <= 0.17f ) ) {
					if ((fielderToCatchTheBall==currentFielder) || ((fielderToCatchTheBall!=currentFielder) && (! (DistanceBetweenTwoGameObjects(currentFielder,ballCatchingSpot) <= 3)))) { //able to feel the catching spot as cheker
						//chasing the ball
						angle = AngleBetweenTwoGameObjects(currentFielder,ballCatchingSpot);
						// The step length is fielderSpeed * Time.deltaTime, which keeps running
						// speed independent of frame rate: with speed 6 and a 0.02 s frame, the
						// fielder moves 0.12 units along the heading. The heading comes from
						// AngleBetweenTwoGameObjects, with cos driving x and sin driving z.
						Vector3 fielderPosition = currentFielder.transform.position;
						fielderPosition.x = fielderPosition.x + Mathf.Cos(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
						fielderPosition.z = fielderPosition.z + Mathf.Sin(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
						currentFielder.transform.position = fielderPosition;
						currentFielder.transform.LookAt(ballCatchingSpot.transform);
					}else{//wait here for the catcher to land onto the catch spot
						// No branch in this chain handles waitAndSeeTheCatch, so this fielder
						// stays idle here until another part of the code changes its action.
						activeFielderAction[fielderIndex]="waitAndSeeTheCatch";
						currentFielder.transform.LookAt(ballCatchingSpot.transform);
						currentFielder.animation.Play("idle");
					}
				}else{//wait until the ball reaches the catching spot
					// This fielder now turns toward ballTimingOrigin rather than the spot, so it
					// faces the incoming ball.
					activeFielderAction[fielderIndex]="waitToCatch";
					currentFielder.transform.LookAt(ballTimingOrigin.transform);
					currentFielder.animation.Play("idle");
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "waitToCatch")) {
				// The safe distance is how far the ball travels horizontally during 7 animation
				// frames, so the catch animation gets that much lead time. Example: 7 / 30 fps *
				// 24 = 5.6 units.
				float preCatchSafeDistance = 7;
				var fielderSafeDistance = (preCatchSafeDistance / animationFPS) * horizontalSpeed;
				//start catch animation
				if (! (DistanceBetweenTwoVector2(currentFielder,ball) >= fielderSafeDistance) ) {
					// The height at the catch is estimated from the projectile phase. Example:
					// distance 2.4 at speed 24 takes 0.1 s, which at 100 degrees per second is 10
					// degrees. That gives an angle of 350, and |10 * sin 350| ≈ 1.74, so sideCatch
					// plays. At 2.5 or above no animation changes, but the state still moves to
					// catchAttempt.
					var catchingTime = ballPreCatchingDistance/horizontalSpeed;
					var catchingTimeAngle = catchingTime * ballProjectileAnglePerSecond;
					var currentBallAngle = 360-catchingTimeAngle;
					var ballPreCatchingHeight = Mathf.Abs(ballProjectileHeight * Mathf.Sin(currentBallAngle * DEG2RAD));
					if (! (ballPreCatchingHeight >= 0.33f) )
						currentFielder.animation.CrossFade("lowCatch");
					else if (! (ballPreCatchingHeight >= 1.33f) )
						currentFielder.animation.CrossFade("hipCatch");
					else if (! (ballPreCatchingHeight >= 2) )
						currentFielder.animation.CrossFade("sideCatch");
					else if (! (ballPreCatchingHeight >= 2.5f) )
						currentFielder.animation.CrossFade("highCatch");
					// The cheer and the state change happen whichever animation was chosen above.
					if (interfaceConnector != null)
						interfaceConnector.PlayGameSound("Cheer");
					activeFielderAction[fielderIndex]="catchAttempt";
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "catchAttempt")) {
				// The check uses planar distance, so height does not matter until the next test.
				if (! (DistanceBetweenTwoVector2(currentFielder,ball) >= 0.5f) ) {// the fielder is near to catch the ball
					if (! (ball.transform.position.y >= 2.5f) ) {// the fielder is able to catch the ball and ball is not too dangerous to catch
						// Running is blocked and the match ball is hidden in favour of the ball
						// drawn in the fielder's hand.
						canTakeRun=false;
						if (interfaceConnector != null)
							interfaceConnector.EnableRun(false);
						ShowBall(false);
						currentFielderBall.renderer.enabled=true;
						// AR mode 0 plays celebrationRun at once; other modes queue celebration
						// first. With noBall or freeHit set, a catch is not a dismissal: the
						// fielder throws and goes to waitToPick, and ballResult stays unchanged.
						if (CONTROLLER.ARModeSelected == 0) {//regular
							if ((noBall==true) || (freeHit==true)) {
								currentFielder.animation.Play("throw");
								activeFielderAction[fielderIndex]="waitToPick";
							}else{
								currentFielder.animation.Play("celebrationRun");
								activeFielderAction[fielderIndex]="catched";
								ballResult="wicket";
								makeFieldersToCelebrate(currentFielder);
							}
						}else{
							if ((noBall==true) || (freeHit==true)) {
								currentFielder.animation.Play("throw");
								activeFielderAction[fielderIndex]="waitToPick";
							}else{
								currentFielder.animation.PlayQueued("celebration");
								currentFielder.animation.PlayQueued("celebrationRun");
								activeFielderAction[fielderIndex]="catched";
								ballResult="wicket";
								makeFieldersToCelebrate(currentFielder);
							}
						}
						// stopTheFielders makes every fielder still in goForChase switch to
						// stopChasing on its next step.
						pauseTheBall=true;
						stopTheFielders=true;
						// Random.Range with ints excludes the upper bound, so high catches (y >=
						// 2) pick entry 0 or 1 and lower ones pick 2 to 4. catchCommentary
						// therefore needs at least five entries.
						if (hattrickBall == false) {
							int commentaryIndex;
							if (ball.transform.position.y >= 2) {
								commentaryIndex = UnityEngine.Random.Range(0,2);
								if (interfaceConnector != null)
									interfaceConnector.PlayCommentarySound((string)catchCommentary[commentaryIndex]);
							}else{
								commentaryIndex = UnityEngine.Random.Range(2,5);
								if (interfaceConnector != null)
									interfaceConnector.PlayCommentarySound((string)catchCommentary[commentaryIndex]);
							}
						}
					}else{// the fielder is near to the ball but the ball is too high to catch
						currentFielder.animation.Play("highCatch");
						// iTween turns the fielder to a yaw of 180 over 2 seconds. No branch here
						// handles waitingTooHighBall.
						iTween.RotateTo(currentFielder, new Hashtable { { "y", 180 }, { "time", 2 } });
						//wait for the ball to come down
						activeFielderAction[fielderIndex]="waitingTooHighBall";
					}
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "catched")) {
				// In AR modes celebrationRun is queued behind celebration, so the timer starts
				// only once the run is actually playing.
				if (currentFielder.animation.IsPlaying("celebrationRun") == true) {
					stayStartTime = Time.time;
					activeFielderAction[fielderIndex]="celebrationRun";
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "celebrationRun")) {
				// The fielder runs toward ballTimingOrigin at two-thirds of the chase speed.
				angle=AngleBetweenTwoGameObjects(currentFielder,ballTimingOrigin);
				Vector3 fielderPosition = currentFielder.transform.position;
				fielderPosition.x = fielderPosition.x + Mathf.Cos(angle*DEG2RAD)*((fielderSpeed/1.5f)*Time.deltaTime);
				fielderPosition.z = fielderPosition.z + Mathf.Sin(angle*DEG2RAD)*((fielderSpeed/1.5f)*Time.deltaTime);
				currentFielder.transform.position = fielderPosition;
				// The run lasts timeBetweenBalls - 0.5 seconds from stayStartTime; for example 2.5
				// s when timeBetweenBalls is 3.
				if (stayStartTime-0.5f+timeBetweenBalls < Time.time) {
					// stayStartTime is restarted so that waitForResult measures its own delay from
					// this moment.
					ResetFielders();
					stayStartTime = Time.time;
					activeFielderAction[fielderIndex]="waitForResult";
					mainUmpire.transform.position=mainUmpireInitPosition;
					Vector3 umpireAngles = mainUmpire.transform.eulerAngles;
					umpireAngles.y=0;
					mainUmpire.transform.eulerAngles = umpireAngles;
					Vector3 umpireScale = mainUmpire.transform.localScale;
					umpireScale.x=1;
					mainUmpire.transform.localScale = umpireScale;
					// Every other camera is switched off, but the umpire camera is switched on
					// only in AR mode 0. It is still positioned in all modes.
					rightSideCamera.enabled = false;
					leftSideCamera.enabled = false;
					mainCamera.enabled = false;
					previewCamera.enabled = false;
					if (CONTROLLER.ARModeSelected == 0)
						umpireCamera.enabled = true;
					umpireCamera.transform.position=mainUmpireInitPosition;
					// The camera is placed 2 units up and 3 units along z from the umpire's start,
					// turned to a yaw of 180 so it faces back, and pitched 5 degrees.
					Vector3 umpireCameraPosition = umpireCamera.transform.position;
					umpireCameraPosition.y=2;
					umpireCameraPosition.z=umpireCameraPosition.z+3;
					umpireCamera.transform.position = umpireCameraPosition;
					Vector3 umpireCameraAngles = umpireCamera.transform.eulerAngles;
					umpireCameraAngles.y=180;
					umpireCamera.transform.eulerAngles = umpireCameraAngles;
					umpireCameraAngles = umpireCamera.transform.eulerAngles;
					umpireCameraAngles.x=5;
					umpireCamera.transform.eulerAngles = umpireCameraAngles;
					// The umpire's signal follows the same noBall/freeHit rule that decided
					// whether the catch was a wicket.
					if ((noBall==true) || (freeHit==true))
						mainUmpire.animation.Play("notOut");
					if ((noBall==false) && (freeHit==false))
						mainUmpire.animation.Play("out2");
					if (interfaceConnector != null)
						interfaceConnector.PlayGameSound("Cheer");
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "waitForResult")) {
				// The result is reported once 2 + timeBetweenBalls seconds have passed. Clearing
				// the action first leaves no branch matching, so the report is sent only once.
				if (! (stayStartTime+2+timeBetweenBalls >= Time.time) ) {
					activeFielderAction[fielderIndex]=String.Empty;
					if (interfaceConnector != null) {
						if (noBall==true)
							interfaceConnector.UpdateCurrentBall(0,1,0,1,CONTROLLER.StrikerIndex,0,0,CONTROLLER.CurrentBowlerIndex,Convert.ToInt32(activeFielderNumber[fielderIndex]),CONTROLLER.StrikerIndex,false);
						else if (freeHit==true)
							interfaceConnector.UpdateCurrentBall(1,1,0,1,CONTROLLER.StrikerIndex,0,0,CONTROLLER.CurrentBowlerIndex,Convert.ToInt32(activeFielderNumber[fielderIndex]),CONTROLLER.StrikerIndex,false);
						else if ((noBall==false) && (freeHit==false))
							interfaceConnector.UpdateCurrentBall(1,1,0,0,CONTROLLER.StrikerIndex,1,3,CONTROLLER.CurrentBowlerIndex,Convert.ToInt32(activeFielderNumber[fielderIndex]),CONTROLLER.StrikerIndex,false);
					}
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "goForChase")) {
				// Chasing stops on the boundary or when another fielder has the ball. On a wicket
				// the idle animation is skipped so celebrations are not cut off.
				if ((ballOnboundaryLine==true) || (stopTheFielders==true)) {
					if (ballResult != "wicket")
						currentFielder.animation.Play("idle");
					activeFielderAction[fielderIndex]="stopChasing";
				}else{
					// If the ball is already farther from ballTimingOrigin than this fielder's
					// chase point, it has passed the point, so the fielder runs straight at the
					// ball instead.
					if (! (DistanceBetweenTwoGameObjects(ballTimingOrigin,ball) <= DistanceBetweenTwoGameObjects(ballTimingOrigin,currentChasePoint)) ) {
						angle=AngleBetweenTwoGameObjects(currentFielder,ball);
						Vector3 fielderPosition = currentFielder.transform.position;
						fielderPosition.x = fielderPosition.x + Mathf.Cos(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
						fielderPosition.z = fielderPosition.z + Mathf.Sin(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
						currentFielder.transform.position = fielderPosition;
						// The look target is flattened to y = 0 so the fielder does not tilt
						// toward a ball in the air.
						currentFielder.transform.LookAt(new Vector3(ball.transform.position.x,0,ball.transform.position.z));
					}else{
						if (! (DistanceBetweenTwoGameObjects(currentFielder,currentChasePoint) <= 0.17f) ) {
							//start the dive
							var chasingDistanceToGoJM = DistanceBetweenTwoGameObjects(currentFielder,currentChasePoint);
							var FJMSafeTime = chasingDistanceToGoJM/fielderSpeed;
							var ballTimeToReachChasePoint = DistanceBetweenTwoGameObjects(ball,currentChasePoint)/horizontalSpeed;
							var fielderDistanceFromGroundCenter = DistanceBetweenTwoVector2(groundCenterPoint,currentFielder);
							if ((fielderToCatchTheBall!=currentFielder) && (chasingDistanceToGoJM <= 5) && (chasingDistanceToGoJM >= 2) && (DistanceBetweenTwoGameObjects(ballTimingOrigin,ball) < DistanceBetweenTwoGameObjects(ballTimingOrigin,currentChasePoint)) && (ballTimeToReachChasePoint < FJMSafeTime) && (! (ball.transform.position.y >= 0.5f) ) && (! (fielderDistanceFromGroundCenter <= (groundRadius-5)) )) {
								activeFielderAction[fielderIndex]="diveToField";
								currentFielder.animation.Play("diveStraight");
							}else if ((fielderToCatchTheBall!=currentFielder) && (! (DistanceBetweenTwoGameObjects(currentFielder,ballCatchingSpot) <= 3) )) {
								angle=AngleBetweenTwoGameObjects(currentFielder,currentChasePoint);
								Vector3 fielderPosition = currentFielder.transform.position;
								fielderPosition.x = fielderPosition.x + Mathf.Cos(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
								fielderPosition.z = fielderPosition.z + Mathf.Sin(angle*DEG2RAD)*(fielderSpeed * Time.deltaTime);
								currentFielder.transform.position = fielderPosition;
								currentFielder.transform.LookAt(currentChasePoint.transform);
							}else{
								activeFielderAction[fielderIndex]="waitAndSeeTheCatch";
								currentFielder.animation.Play("idle");
							}
						}else{
							// Having reached the chase point, the fielder faces the origin and
							// waits for the ball to come to it.
							currentFielder.animation.Play("idle");
							currentFielder.transform.LookAt(ballTimingOrigin.transform);
							activeFielderAction[fielderIndex]="waitToPick";
						}
					}
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "diveToField")) {
				// The fielder slides toward the point only during the first 15 frames of
				// diveStraight, at two-thirds of the running speed. When the clip stops or passes
				// that time, the state becomes diveEnd, which is not handled in this chain.
				float diveStraightFrames = 15;
				if ((currentFielder.animation.IsPlaying("diveStraight") == true) && (! (currentFielder.animation["diveStraight"].time >= (diveStraightFrames/animationFPS)) )) {
					angle=AngleBetweenTwoGameObjects(currentFielder,currentChasePoint);
					Vector3 fielderPosition = currentFielder.transform.position;
					fielderPosition.x = fielderPosition.x + Mathf.Cos(angle*DEG2RAD)*((fielderSpeed/1.5f)*Time.deltaTime);
					fielderPosition.z = fielderPosition.z + Mathf.Sin(angle*DEG2RAD)*((fielderSpeed/1.5f)*Time.deltaTime);
					currentFielder.transform.position = fielderPosition;
				}else //close the dive
					activeFielderAction[fielderIndex]="diveEnd";
			}else if (object.Equals(activeFielderAction[fielderIndex], "waitToPick")) {
				// The pickup trigger distance is the ball's travel in 2 frames; for example 2 / 30
				// * 24 = 1.6 units.
				float pickupSafeFrames = 2;
				var pickupSafeDistance = (pickupSafeFrames/animationFPS) * horizontalSpeed;
				var currentPickupAnimationToPlay=String.Empty;
				if (! (DistanceBetweenTwoVector2(currentFielder,ball) >= pickupSafeDistance) ) {
					// The animation is chosen from the ball's current height, and anything at 2 or
					// above uses highCatch.
					if (! (ball.transform.position.y >= 0.33f) )
						currentPickupAnimationToPlay="runAndFieldForward";
					else if (! (ball.transform.position.y >= 1.33f) )
						currentPickupAnimationToPlay="hipCatch";
					else if (! (ball.transform.position.y >= 2) )
						currentPickupAnimationToPlay="sideCatch";
					else
						currentPickupAnimationToPlay="highCatch";
					currentFielder.animation.Play(currentPickupAnimationToPlay);
					// Speed 5 gets the pose ready quickly. pickupAttempt resets every clip to
					// speed 1.
					currentFielder.animation[currentPickupAnimationToPlay].speed=5;
					currentFielder.transform.LookAt(ballTimingOrigin.transform);
					activeFielderAction[fielderIndex]="pickupAttempt";
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "pickupAttempt")) {
				// Within 0.66 units every animation state is reset to normal speed before the
				// pickup is decided.
				if (! (DistanceBetweenTwoVector2(currentFielder,ball) >= 0.66f) ) {// the fielder is near to the ball
					foreach (AnimationState currentAnimationState in currentFielder.animation)
						currentAnimationState.speed=1;
					if (! (ball.transform.position.y >= 2.5f) ) {//the fielder can pick up the ball
						// With misFieldRandom below 5 nothing happens and the fielder stays in
						// pickupAttempt. Once the ball is more than 10 units away, the fielder
						// chases again with misFieldRandom set to 10, so the next pickup passes.
						if (misFieldRandom >= 5) {
							ShowBall(false);
							currentFielderBall.renderer.enabled=true;
							// A throw is made only if the fielder is more than 20 units from the
							// ground centre or the batsmen are running. Otherwise the ball ends
							// here with no throw.
							if ((DistanceBetweenTwoVector2(groundCenterPoint,currentFielder) > 20) || (takingRun==true)) {
								currentFielder.animation.CrossFade("throw",0.3f);
								activeFielderAction[fielderIndex]="pickedup";
							}else{
								canTakeRun=false;
								if (interfaceConnector != null)
									interfaceConnector.EnableRun(false);
								stayStartTime = Time.time;
								activeFielderAction[fielderIndex]="end";
							}
							// The throw timer is reset so that pickedup measures its release delay
							// from zero.
							fielderThrowElapsedTime=0;
							pauseTheBall=true;
							stopTheFielders=true;
						}
					}
				}else// the fielder is too far from the ball, needs to go nearer
					if (! (DistanceBetweenTwoVector2(currentFielder,ball) <= 10) ) {
						activeFielderAction[fielderIndex]="goForChase";
						currentFielder.animation.Play("run");
						misFieldRandom=10;
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "pickedup")) {
				// The ball is released after 15 animation frames of the throw clip; for example
				// 0.5 s at 30 fps.
				float pickedupSafeFrames = 15;
				var pickedupDelay = pickedupSafeFrames/animationFPS;
				if (currentFielder.animation.IsPlaying("throw") == true) {
					// The fielder targets fielder10 only when strictly nearer to it than to the
					// keeper; a tie goes to the keeper.
					if (! (DistanceBetweenTwoVector2(currentFielder,fielder10) >= DistanceBetweenTwoVector2(currentFielder,wicketKeeper)) )// the fielder can throw to 10 o'c fielder
						currentFielder.transform.LookAt(fielder10.transform);
					fielderThrowElapsedTime=fielderThrowElapsedTime+Time.deltaTime;
					if (! (fielderThrowElapsedTime < pickedupDelay) ) {// the ball initialized to throw
						currentFielderBall.renderer.enabled=false;
						ShowBall(true);
						float throwingDistance=0;
						GameObject stumpingSpot;
						// The release point is the fielder's x and z at a fixed height of 2, which
						// is also the height the projectile arc below starts from.
						var ballTowerHeight = 2f;
						Vector3 ballPosition = ball.transform.position;
						ballPosition.x=currentFielder.transform.position.x;
						ballPosition.y = ballTowerHeight;
						ballPosition.z=currentFielder.transform.position.z;
						ball.transform.position = ballPosition;
						stumpingSpot=null;
						if (! (DistanceBetweenTwoVector2(currentFielder,fielder10) >= DistanceBetweenTwoVector2(currentFielder,wicketKeeper)) ) {// throwing to 10 o'c fielder
							// fielder10's stumping spot is chosen by
							// postBattingStumpFielderDirection.
							if (postBattingStumpFielderDirection == "straight")
								stumpingSpot=fielderStraightBallStumping;
							else if (postBattingStumpFielderDirection == "straightDown")
								stumpingSpot=stump2Crease;
							else if (postBattingStumpFielderDirection == "offSide")
								stumpingSpot=fielderOffSideBallStumping;
							else if (postBattingStumpFielderDirection == "legSide")
								stumpingSpot=fielderLegSideBallStumping;
							fielder10Action="waitToCollect";
							fielder10.transform.LookAt(currentFielder.transform);
							wicketKeeper.animation.CrossFade("idle");
							// Only throws to fielder10 add 1 unit to the measured distance.
							throwingDistance=DistanceBetweenTwoGameObjects(currentFielder,stumpingSpot)+1;
							// Random.Range(1, 10) yields 1 to 9, so a throw over 15 units bounces
							// with a 5-in-9 chance. Example: at 30 units the bounce lies in [5,
							// 15]; if it is 10, the airborne arc is 20.
							if ((! (throwingDistance <= 15) ) && (UnityEngine.Random.Range(1,10) <= 5) ) {
								throwingFirstBounceDistance=UnityEngine.Random.Range(5f,throwingDistance/2);
								throwingDistance=throwingDistance-throwingFirstBounceDistance;
							}
						}else{
							if (postBattingWicketKeeperDirection == "straight")
								stumpingSpot=wicketKeeperStraightBallStumping;
							else if (postBattingWicketKeeperDirection == "offSide")
								stumpingSpot=wicketKeeperOffSideBallStumping;
							else if (postBattingWicketKeeperDirection == "legSide")
								stumpingSpot=wicketKeeperLegSideBallStumping;
							wicketKeeperStatus="waitToCollect";
							wicketKeeper.transform.LookAt(currentFielder.transform);
							fielder10.animation.CrossFade("idle");
							throwingDistance=DistanceBetweenTwoGameObjects(currentFielder,stumpingSpot);
							if ((! (throwingDistance <= 15) ) && (UnityEngine.Random.Range(1,10) <= 5) ) {
								throwingFirstBounceDistance=UnityEngine.Random.Range(5f,throwingDistance/2);
								throwingDistance=throwingDistance-throwingFirstBounceDistance;
							}
						}
						// The throw reuses the shared ball projectile fields at a fixed horizontal
						// speed of 24, with peak height distance / 6.
						ballAngle=AngleBetweenTwoGameObjects(currentFielder,stumpingSpot);
						horizontalSpeed=24;
						ballProjectileHeight = throwingDistance/6;
						// Asin gives the phase at which a sine arc of that peak sits at the
						// release height of 2. When the peak is 2 or less the ratio is at least 1,
						// so the angle is forced to 90 and the peak to 2. Example: 24 units gives
						// peak 4 and asin(0.5) = 30, so the phase starts at 210 and advances 150
						// degrees per second over the 1 s flight, and 4 * |sin 210| = 2.
						var stumpingAngleForProjectile = Mathf.Asin(ballTowerHeight/ballProjectileHeight)*RAD2DEG;
						if (ballTowerHeight >= ballProjectileHeight) {
							stumpingAngleForProjectile=90;
							ballProjectileHeight=ballTowerHeight;
						}
						ballProjectileAngle=180 + stumpingAngleForProjectile;
						ballProjectileAnglePerSecond = (180-stumpingAngleForProjectile)/throwingDistance * horizontalSpeed;
						// Unpausing with ballStatus "throw" hands ball motion back to the ball's
						// own update.
						pauseTheBall=false;
						ballStatus="throw";
						activeFielderAction[fielderIndex]="throw";
					}
				}
			}else if (object.Equals(activeFielderAction[fielderIndex], "end")) {
				// After 1 + timeBetweenBalls seconds the ball is reported with
				// currentBallNoOfRuns; clearing the action first keeps the report to one call.
				if (! (stayStartTime+1+timeBetweenBalls >= Time.time) ) {
					activeFielderAction[fielderIndex]=String.Empty;
					if (interfaceConnector != null) {
						if (noBall==true)
							interfaceConnector.UpdateCurrentBall(0,1,currentBallNoOfRuns,1,CONTROLLER.StrikerIndex,0,0,CONTROLLER.CurrentBowlerIndex,0,0,false);
						else if (freeHit==true)
							interfaceConnector.UpdateCurrentBall(1,1,currentBallNoOfRuns,1,CONTROLLER.StrikerIndex,0,0,CONTROLLER.CurrentBowlerIndex,0,0,false);
						else if ((freeHit==false) && (noBall==false))//is not no ball or free hit
							interfaceConnector.UpdateCurrentBall(1,1,currentBallNoOfRuns,0,CONTROLLER.StrikerIndex,0,0,CONTROLLER.CurrentBowlerIndex,0,0,false);
					}
				}
				
			}
		}
	}
	/// <summary>
	/// Returns the distance on the ground plane, ignoring y. Example: (0,5,0) to (3,0,4) gives 5.
	/// </summary>
	public virtual float DistanceBetweenTwoVector2 (GameObject go1, GameObject go2) {
		var dx = go1.transform.position.x - go2.transform.position.x;
		var dz = go1.transform.position.z - go2.transform.position.z;
		return Mathf.Sqrt(dx * dx + dz * dz);
	}
	/// <summary>
	/// Unlike DistanceBetweenTwoVector2, this includes height.
	/// </summary>
	public virtual float DistanceBetweenTwoGameObjects (GameObject go1, GameObject go2) {
		return Vector3.Distance(go1.transform.position, go2.transform.position);
	}
	/// <summary>
	/// Returns the heading from go1 toward go2 in degrees within [0, 360), measured from +x toward
	/// +z, so cos gives the x step and sin the z step. Example: go2 directly at +x gives atan2(-1,
	/// 0) = -90, and (270 + 90 + 360) % 360 = 0.
	/// </summary>
	public virtual float AngleBetweenTwoGameObjects (GameObject go1, GameObject go2) {
		var dx = go1.transform.position.x - go2.transform.position.x;
		var dz = go1.transform.position.z - go2.transform.position.z;
		var angle = Mathf.Atan2(dx, dz) * RAD2DEG;
		angle = (270 - angle + 360) % 360;
		return angle;
	}
	/// <summary>
	/// Same heading as AngleBetweenTwoGameObjects, from v1 toward v2, taking raw positions.
	/// </summary>
	public virtual float AngleBetweenTwoVector3 (Vector3 v1, Vector3 v2) {
		var dx = v1.x - v2.x;
		var dz = v1.z - v2.z;
		var angle = Mathf.Atan2(dx, dz) * RAD2DEG;
		angle = (270 - angle + 360) % 360;
		return angle;
	}
	/// <summary>
	/// The spot's x and z are drawn at random between two limit objects, while its y is kept.
	/// Computer bowling uses limits set by the batsman's hand, and any other hand value leaves the
	/// spot where it is. User bowling also stores the result in suggestedBowlingSpot.
	/// </summary>
	public virtual void FindNewBowlingSpot () {
		bowlingSpotScript.ShowBowlingSpot();
		if (bowlingBy == "computer") {
			if (currentBatsmanHand=="right") {
				Vector3 spotPosition = bowlingSpotGO.transform.position;
				spotPosition.x = UnityEngine.Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.x,RHBatsmanMinBowlLimitGO.transform.position.x);
				spotPosition.z = UnityEngine.Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.z,RHBatsmanMinBowlLimitGO.transform.position.z);
				bowlingSpotGO.transform.position = spotPosition;
			}else if (currentBatsmanHand=="left") {
				Vector3 spotPosition = bowlingSpotGO.transform.position;
				spotPosition.x = UnityEngine.Random.Range(LHBatsmanMaxBowlLimitGO.transform.position.x,LHBatsmanMinBowlLimitGO.transform.position.x);
				spotPosition.z = UnityEngine.Random.Range(LHBatsmanMaxBowlLimitGO.transform.position.z,LHBatsmanMinBowlLimitGO.transform.position.z);
				bowlingSpotGO.transform.position = spotPosition;
			}
		}else if (bowlingBy == "user") {
			Vector3 spotPosition = bowlingSpotGO.transform.position;
			spotPosition.x = UnityEngine.Random.Range(userBowlingMinLimit.transform.position.x,userBowlingMaxLimit.transform.position.x);
			spotPosition.z = UnityEngine.Random.Range(userBowlingMaxLimit.transform.position.z,userBowlingMinLimit.transform.position.z);
			bowlingSpotGO.transform.position = spotPosition;
			suggestedBowlingSpot = bowlingSpotGO.transform.position;
		}
	}
}
