/*
 * Runs the ball-and-bat part of a delivery: how the ball flies, how the wicket keeper moves, and
 * how the batsman's shot is chosen and timed. FindBowlingParameters sets the ball's heading, spot
 * length and angular rate. It also places the spin-shifted crease and stump points that later
 * steer the computer batsman and shot choice. The three movement methods all check pauseTheBall,
 * and the throw and batting ones also check ballStatus. Each treats ballProjectileAngle reaching
 * 360 as a bounce and restarts the arc at 180. Arrow and power flags, set by the keyboard or by
 * GetComputerBattingKeyInput, feed GetBattingInput, which picks a shot and its activation time.
 * ExecuteTheShot plays that shot once, and its timestamp drives the commentary and the computer's
 * run decision.
 */
using UnityEngine;

public partial class GroundController : MonoBehaviour{
	
	public virtual void MoveWicketKeeperToStumps (){
		// Fast bowling uses 1 s in every direction. Spin overrides this per direction with 0.3,
		// 0.7 or 0.4 s. Any other bowler type keeps 0.
		float wicketKeeperMoveTime = 0f;
		wicketKeeper.animation.CrossFade("keeperRun");
		if(currentBowlerType == "fast"){wicketKeeperMoveTime = 1.0f;}
		// If the direction matches none of the three strings, the run animation still plays but no
		// tween starts, so EnableWicketKeeperToCollectBall is never scheduled from here.
		if(postBattingWicketKeeperDirection == "straight"){
			if(currentBowlerType == "spin"){wicketKeeperMoveTime = 0.3f;}
			// iTween sends the "oncomplete" message to the ball object when the linear move ends,
			// which is how the keeper switches to waiting for the ball.
			iTween.MoveTo (wicketKeeper,iTween.Hash("position",wicketKeeperStraightBallStumping.transform.position,"time",wicketKeeperMoveTime,"easetype","linear","oncomplete","EnableWicketKeeperToCollectBall","oncompletetarget",ball));
			wicketKeeper.transform.LookAt(wicketKeeperStraightBallStumping.transform);
		}
		else if(postBattingWicketKeeperDirection == "offSide"){
			if(currentBowlerType == "spin"){wicketKeeperMoveTime = 0.7f;}
			iTween.MoveTo (wicketKeeper,iTween.Hash("position",wicketKeeperOffSideBallStumping.transform.position,"time",wicketKeeperMoveTime,"easetype","linear","oncomplete","EnableWicketKeeperToCollectBall","oncompletetarget",ball));
			wicketKeeper.transform.LookAt(wicketKeeperOffSideBallStumping.transform);
		}
		else if(postBattingWicketKeeperDirection == "legSide"){
			if(currentBowlerType == "spin"){wicketKeeperMoveTime = 0.4f;}
			iTween.MoveTo (wicketKeeper,iTween.Hash("position",wicketKeeperLegSideBallStumping.transform.position,"time",wicketKeeperMoveTime,"easetype","linear","oncomplete","EnableWicketKeeperToCollectBall","oncompletetarget",ball));
			wicketKeeper.transform.LookAt(wicketKeeperLegSideBallStumping.transform);
		}
	}
	
	/// <summary>
	/// Runs when the keeper's move tween ends. It faces the keeper toward the first-bounce marker
	/// flattened to y = 0, so he turns without tilting, and marks him as waiting.
	/// </summary>
	public virtual void EnableWicketKeeperToCollectBall (){
		wicketKeeper.animation.Play("waitForBall");
		wicketKeeper.transform.LookAt(new Vector3(ballTimingFirstBounce.transform.position.x, 0, ballTimingFirstBounce.transform.position.z));
		wicketKeeperStatus ="waitForBall";
	}
	
	public virtual void ShowBall (bool status){
		ball.renderer.enabled = status;
	}
	
	public virtual void ThrowingBallMovement (){
		// Throws use this path only; BattingBallMovement skips ballStatus "throw" so the two never
		// move the ball in the same state.
		if((!pauseTheBall) && (ballStatus == "throw")){
			BallMovement();
			// Treats reaching 360 as a landing: each bounce keeps 80% of the speed and restarts
			// the arc at 180 with height 0.75. For example, speed 20 becomes 16, and with
			// throwingFirstBounceDistance 20 the rate becomes 90/20*16 = 72 per second.
			if(ballProjectileAngle >= 360){
				ballProjectileAngle = 180;
				horizontalSpeed = horizontalSpeed * 0.8f;
				ballProjectileAnglePerSecond = (90/throwingFirstBounceDistance)*horizontalSpeed;
				ballProjectileHeight = 0.75f;
			}
		}
	}
	
	/// <summary>
	/// Only the first collider within 1 unit ahead of the reference transform is reported, and it
	/// is handed to OnCustomTriggerEnter as if it were a trigger hit.
	/// </summary>
	public virtual void CustomRayCastForBowlingBallMovement (){
		Vector3 forward = ballRayCastReferenceGOTransform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		float rayLength = 1.0f;
		if (Physics.Raycast(ballRayCastReferenceGOTransform.position, forward, out hit, rayLength)){
			OnCustomTriggerEnter(hit.collider);
		}
	}
	
	public virtual void BowlingBallMovement (){
		if( !pauseTheBall ){
			BallMovement();
			CustomRayCastForBowlingBallMovement();
			// Runs once per delivery: after the ball passes the hide spot's z, the flag stops the
			// interface from being hidden again.
			if(hideBowlingInterface == false){
				if(hideBowlingInterfaceSpot.transform.position.z < ball.transform.position.z){
					if(interfaceConnector != null){
						interfaceConnector.ShowBowlingInterface(false);
					}
					hideBowlingInterface = true;
				}
			}
			// The wide check also runs once. When the ball's z first passes the crease marker, its
			// x is compared with the batsman's hand-specific limits; outside either limit marks a
			// wide.
			if(wideBallChecked == false){
				if(stump1Crease.transform.position.z < ball.transform.position.z){
					wideBallChecked = true;
					GameObject batsmanMaxWideLimit = null;
					GameObject batsmanMinWideLimit = null;
					if(currentBatsmanHand == "right"){
						batsmanMaxWideLimit = RHBMaxWideLimit;
						batsmanMinWideLimit = RHBMinWideLimit;
					}
					else if(currentBatsmanHand == "left"){
						batsmanMaxWideLimit = LHBMaxWideLimit;
						batsmanMinWideLimit = LHBMinWideLimit;
					}
					if(ball.transform.position.x > batsmanMaxWideLimit.transform.position.x || ball.transform.position.x < batsmanMinWideLimit.transform.position.x)
						wideBall = true;
				}
			}
			// Each bounce speeds the arc rate up by 10% and keeps 60% of the height, e.g. 1.0 then
			// 0.6 then 0.36. It also draws a new z spin between -3600 and -1801, since the integer
			// Range excludes the upper bound.
			if(ballProjectileAngle >= 360){
				ballNoOfBounce++;
				ballProjectileAngle = 180;
				ballProjectileAnglePerSecond = ballProjectileAnglePerSecond*1.1f;
				ballProjectileHeight = ballProjectileHeight*0.6f;
				ballSpinningSpeedInZ = Random.Range(-3600,-1800);
				// Only the first bounce turns a spin ball by spinValue and starts the wicket
				// keeper, so later bounces leave the heading alone.
				if(ballNoOfBounce == 1){
					if(currentBowlerType == "spin"){
						ballAngle += spinValue;
					}
					ActivateWicketKeeper();
				}
			}
		}
	}
	
	public virtual void FindBowlingParameters (){
		// The heading comes from the spot's position in the origin's local space. A spot straight
		// ahead, local (0, 0, 20), gives atan2 = 0 and ballAngle = 90.
		Vector3 localPos = ballOriginGO.transform.InverseTransformPoint(bowlingSpotGO.transform.position);
		ballAngle = 90 - Mathf.Atan2(localPos.x,localPos.z)*RAD2DEG;
		ballSpotLength = (ballOriginGO.transform.position - bowlingSpotGO.transform.position).magnitude;
		// The speed is fixed at 18, so the arc rate depends only on spot length: a spot 18 units
		// away gives 90/18*18 = 90 per second.
		horizontalSpeed = 18f;
		ballProjectileAnglePerSecond = (90/ballSpotLength)*horizontalSpeed ;
		
		//calculation for Ball spot at creaseline?spin length
		Vector3 tempPos = ballSpotAtCreaseLine.transform.position;
		// After this copy the marker shares the bowling spot's x, so the x below is 0 and
		// pythagorasOpp is just the z distance.
		tempPos.x = (bowlingSpotGO.transform.position.x);
		ballSpotAtCreaseLine.transform.position = tempPos;
		//calculate bowling spot and ball spot at line distance in x
		float x = (ballSpotAtCreaseLine.transform.position.x - bowlingSpotGO.transform.position.x);
		//calculate bowling spot and ball spot at line distance in z
		float z = (ballSpotAtCreaseLine.transform.position.z - bowlingSpotGO.transform.position.z);
		//Pythagoras theorem
		float pythagorasOpp = Mathf.Sqrt((x*x)+(z*z));
		//ball spin length calculation
		float spinLengthF = (Mathf.Atan2(x, z) * RAD2DEG) - (90-ballAngle-spinValue);
		float pythagorasHyp = pythagorasOpp / Mathf.Cos(spinLengthF*DEG2RAD);
		// The adjacent side works out to pythagorasOpp times |tan(spinLengthF)|: the sideways
		// drift over the remaining z distance at that turned angle.
		float pythagorasAdj = Mathf.Sqrt((pythagorasHyp*pythagorasHyp) - (pythagorasOpp*pythagorasOpp));
		// A negative angle moves the marker toward +x and a positive one toward -x, so the sign of
		// the combined heading and spin sets the side the ball ends on.
		if(spinLengthF < 0){
			tempPos = ballSpotAtCreaseLine.transform.position;
			tempPos.x = ballSpotAtCreaseLine.transform.position.x + pythagorasAdj;
			ballSpotAtCreaseLine.transform.position = tempPos;
		}
		else{
			tempPos = ballSpotAtCreaseLine.transform.position;
			tempPos.x = ballSpotAtCreaseLine.transform.position.x - pythagorasAdj;
			ballSpotAtCreaseLine.transform.position = tempPos;
		}
		
		//calculation for Ball spot at stump?spin length
		tempPos = ballSpotAtStump.transform.position;
		tempPos.x = (bowlingSpotGO.transform.position.x);
		ballSpotAtStump.transform.position = tempPos;
		//calculate bowling spot and ball spot at line distance in x
		x = (ballSpotAtStump.transform.position.x - bowlingSpotGO.transform.position.x);
		//calculate bowling spot and ball spot at line distance in z
		z = (ballSpotAtStump.transform.position.z - bowlingSpotGO.transform.position.z);
		//Pythagoras theorem
		pythagorasOpp = Mathf.Sqrt((x*x)+(z*z));
		//ball spin length calculation
		spinLengthF = (Mathf.Atan2(x, z) * RAD2DEG) - (90-ballAngle-spinValue);
		pythagorasHyp = pythagorasOpp / (Mathf.Cos(spinLengthF*DEG2RAD));
		pythagorasAdj = Mathf.Sqrt((pythagorasHyp*pythagorasHyp) - (pythagorasOpp*pythagorasOpp));
		if(spinLengthF < 0){
			tempPos = ballSpotAtStump.transform.position;
			tempPos.x = ballSpotAtStump.transform.position.x + pythagorasAdj;
			ballSpotAtStump.transform.position = tempPos;
		}
		else{
			tempPos = ballSpotAtStump.transform.position;
			tempPos.x = ballSpotAtStump.transform.position.x - pythagorasAdj;
			ballSpotAtStump.transform.position = tempPos;
		}
	}
	
	/// <summary>
	/// All five keys are cleared first, so the computer's choice each call depends only on the
	/// current crease spot, length and match state.
	/// </summary>
	public virtual void GetComputerBattingKeyInput (){
		leftArrowKeyDown = false;
		upArrowKeyDown = false;
		downArrowKeyDown = false;
		rightArrowKeyDown = false;
		powerKeyDown = false;
		// The crease spot's x is the spin-shifted line from FindBowlingParameters. Its sign and
		// size pick the side and kind of shot below.
		float displacementInX = ballSpotAtCreaseLine.transform.position.x;
		// The integer Range overload yields 0 to 9. A roll under 4 always goes for power. Rolls 4
		// to 6 go for power when the required rate is at least 6 or 0, and either confidence is
		// above 7 or no power play is on. In slog overs, rolls up to 8 go for power. For example,
		// roll 5, ReqRunRate 8, PowerPlay false gives power.
		float randomShotProbability = Random.Range(0,10);
		float playerConfidence = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].PlayerList[CONTROLLER.StrikerIndex].ConfidenceVal;
		if(randomShotProbability < 4 || (randomShotProbability < 7 && (CONTROLLER.ReqRunRate >= 6 || CONTROLLER.ReqRunRate == 0) && (playerConfidence > 7 || CONTROLLER.PowerPlay == false)) || (CONTROLLER.SlogOvers == true && randomShotProbability < 9)){
			powerKeyDown = true;
		}
		else{
			powerKeyDown = false;	
		}

		// Keys here use the batsman-relative sense that GetUserBattingInput produces. For a
		// right-hander, x below -0.35 gives left (plus down when the length is over 13), and x
		// from -0.35 to 0 gives down.
		if(currentBatsmanHand == "right"){
			if(displacementInX < -0.35f){
				leftArrowKeyDown = true;
				if(ballSpotLength > 13){
					downArrowKeyDown = true;
				}
			}
			else if(displacementInX >= -0.35f && displacementInX < 0 ){
				downArrowKeyDown = true;
				if(displacementInX >= -0.05f){
					rightArrowKeyDown = true;
				}
			}
			else if(displacementInX >= 0){
				rightArrowKeyDown = true;
				if(displacementInX >= 0.3f){
					upArrowKeyDown = true;
				}
				// A very straight, full ball (x under 0.05, length over 16) clears every key,
				// which makes GetBattingInput fall through to a defensive shot.
				if(displacementInX < 0.05f && ballSpotLength > 16){
					leftArrowKeyDown = false;
					upArrowKeyDown = false;
					downArrowKeyDown = false;
					rightArrowKeyDown = false;					
				}
			}
		}
		else if(currentBatsmanHand == "left"){
			if(displacementInX > 0.35f){
				leftArrowKeyDown = true;
				if(ballSpotLength > 13){
					downArrowKeyDown = true;
				}
			}
			else if(displacementInX <= 0.35f && displacementInX > -0.15f){
				downArrowKeyDown = true;
				if(displacementInX <= -0.1f){
					rightArrowKeyDown = true;
					if(ballSpotLength < 13){
						downArrowKeyDown = false;
					}
				}
			}
			else if(displacementInX <= -0.15f){
				rightArrowKeyDown = true;
				if(displacementInX <= -0.2f){
					upArrowKeyDown = true;
				}
				if(displacementInX >= -0.1f && ballSpotLength > 16){
					leftArrowKeyDown = false;
					upArrowKeyDown = false;
					downArrowKeyDown = false;
					rightArrowKeyDown = false;
				}
			}		
		}
	}
	
	public virtual void BattingBallMovement (){
		if(!pauseTheBall && ballStatus!="throw"){
			BallMovement();
			if(ballProjectileAngle >= 360){
				ballNoOfBounce ++;
				ballProjectileAngle = 180;
				// Friction doubles the arc rate at each bounce instead of raising it by 10%, so
				// the hops of a ball rolling out get shorter quicker.
				if(!applyBallFriction){
					ballProjectileAnglePerSecond = ballProjectileAnglePerSecond*1.1f;
				}
				else if(applyBallFriction == true) {
					ballProjectileAnglePerSecond = ballProjectileAnglePerSecond*2;
				}
				// Height halves per bounce. A result still above 2.5 is set to 2.2: for example, 6
				// halves to 3 and then becomes 2.2.
				ballProjectileHeight = ballProjectileHeight*0.5f;
				if(ballProjectileHeight > 2.5f){
					ballProjectileHeight = 2.2f;//To avoid Ball Hitting the Boundary Hedge
				}
			}
			if(applyBallFriction == true){
				// Speed loses 0.9% per 0.01 s of frame time. At a frame time of 0.02 it is
				// multiplied by 0.982 each frame, so the decay does not depend on frame rate step
				// by step.
				horizontalSpeed = horizontalSpeed*(100-(90*Time.deltaTime))/100;
			}
			// After the third bounce the arc stops advancing and the ball only rolls. Its speed
			// snaps to 0 once friction takes it below 0.4.
			if(ballNoOfBounce > 3){
				ballProjectileAnglePerSecond = 0;
				if(horizontalSpeed < 0.4f){
					horizontalSpeed = 0;	
				}
			}		
		}
	}
	
	public virtual void UpdateBallShadow (){
		// Slot 15 of the shadow and reference arrays is the ball's pair. The shadow copies the
		// reference's x and z and is pinned to y = 0.
		GameObject shadowBall = ShadowsArray[15] as GameObject;
		if(ball.renderer.enabled == true){
			shadowBall.active = true;
			GameObject normalBall = ShadowRefArray[15] as GameObject;
			Vector3 shadowPosition = shadowBall.transform.position;
			shadowPosition.x = normalBall.transform.position.x;
			shadowBall.transform.position = shadowPosition;
			shadowPosition = shadowBall.transform.position;
			shadowPosition.y = 0;
			shadowBall.transform.position = shadowPosition;
			shadowPosition = shadowBall.transform.position;
			shadowPosition.z = normalBall.transform.position.z;
			shadowBall.transform.position = shadowPosition;
		}
		else if(showShadows == true){
			shadowBall.active = false;
		}
	}
	
	public virtual void GetUserBattingInput (){
		if(Input.GetKeyDown("up") == true)
			upArrowKeyDown = true;
		if(Input.GetKeyDown("down") == true)
			downArrowKeyDown = true;
		// Arrow flags are stored relative to the batsman, not the screen: for a left-hander,
		// screen left sets rightArrowKeyDown. Shot selection therefore needs only one table of key
		// combinations.
		if(Input.GetKeyDown("left") == true){
			if(currentBatsmanHand == "right")
				leftArrowKeyDown = true;
			else
				rightArrowKeyDown = true;
		}
		if(Input.GetKeyDown("right") == true){
			if(currentBatsmanHand == "right")
				rightArrowKeyDown = true;
			else
				leftArrowKeyDown = true;
		}
		if(Input.GetKeyDown("a") == true)
			powerKeyDown = true;
		if(Input.GetKeyDown("d") == true)
			takeRun = true;
		
		
		// Each flag is set on the key's press frame and cleared on its release frame, so it stays
		// true for as long as the key is held.
		if(Input.GetKeyUp("up") == true)
			upArrowKeyDown = false;
		if(Input.GetKeyUp("down") == true)
			downArrowKeyDown = false;
		if(Input.GetKeyUp("left") == true){
			if(currentBatsmanHand == "right")
				leftArrowKeyDown = false;
			else
				rightArrowKeyDown = false;
		}
		if(Input.GetKeyUp("right") == true){
			if(currentBatsmanHand == "right")
				rightArrowKeyDown = false;
			else
				leftArrowKeyDown = false;
		}
		if(Input.GetKeyUp("a") == true)
			powerKeyDown = false;
		if(Input.GetKeyUp("d") == true)
			takeRun = false;
		
		// Left takes priority when both flags are set. Each held frame moves the batsman 0.3 units
		// per second along x, toward the forward or backward limit marker for his hand. Movement
		// stops at the marker.
		if(batsmanCanMoveLeftRight == true){
			if(leftArrowKeyDown == true){
				if(currentBatsmanHand == "right"){
					if(RHBatsmanForwardLimit.transform.position.x < batsman.transform.position.x){
						Vector3 tempPos = batsman.transform.position;
						float tempX = tempPos.x = batsman.transform.position.x - (0.3f * Time.deltaTime);
						tempPos.x = tempX;
						batsman.transform.position = tempPos;
					}
				}
				else if(currentBatsmanHand == "left"){
					if(LHBatsmanForwardLimit.transform.position.x > batsman.transform.position.x){
						Vector3 tempPos = batsman.transform.position;
						float tempX = tempPos.x = batsman.transform.position.x + (0.3f * Time.deltaTime);
						tempPos.x = tempX;
						batsman.transform.position = tempPos;
					}	
				}
				// batsmanOnLeftRightMovement makes the step animation cross-fade once per hold
				// instead of restarting every frame. Releasing the keys, or losing permission to
				// move, fades back to idle.
				if(batsmanOnLeftRightMovement == false){
					batsman.animation.CrossFade("bt6Forward");
					batsmanOnLeftRightMovement = true;
				}
			}
			else if(rightArrowKeyDown == true){
				if(currentBatsmanHand == "right"){
					if(RHBatsmanBackwardLimit.transform.position.x > batsman.transform.position.x){
						Vector3 tempPos = batsman.transform.position;
						float tempX = tempPos.x = batsman.transform.position.x + (0.3f * Time.deltaTime);
						tempPos.x = tempX;
						batsman.transform.position = tempPos;
					}
				}
				else if(currentBatsmanHand == "left"){
					if(LHBatsmanBackwardLimit.transform.position.x < batsman.transform.position.x){
						Vector3 tempPos = batsman.transform.position;
						float tempX = tempPos.x = batsman.transform.position.x - (0.3f * Time.deltaTime);
						tempPos.x = tempX;
						batsman.transform.position = tempPos;
					}
				}
				if(batsmanOnLeftRightMovement == false){
					batsman.animation.CrossFade("bt6Backward");
					batsmanOnLeftRightMovement = true;
				}
			}	
			
			else if(batsmanOnLeftRightMovement == true){
				batsmanOnLeftRightMovement = false;
				batsman.animation.CrossFade("bt6Idle");
			}
		}
		else if(batsmanCanMoveLeftRight == false && batsmanOnLeftRightMovement == true){
			batsmanOnLeftRightMovement = false;
			batsman.animation.CrossFade("bt6Idle");
		}
	}
	
	public virtual void GetBattingInput (){
		if(battingBy == "user"){
			GetUserBattingInput();
		}
		// The user fires with "s" or a touch; the computer fires on any call. batsmanTriggeredShot
		// makes sure only one shot is chosen per delivery.
		if(((Input.GetKeyDown("s") == true || touchDeviceShotInput == true ) && battingBy == "user") || battingBy == "computer"){
			if(canMakeShot == true && batsmanTriggeredShot == false){
				batsmanTriggeredShot = true;	
				powerShot = powerKeyDown;
				float currentBatsmanAlignment = 0;
				if(currentBatsmanHand == "right"){
					// Alignment is how far the batsman has stepped from his start, measured
					// against the crease spot and mirrored for a left-hander. For example, a
					// right-hander 0.5 right of his start with the spot at 0.2 gives 0.3.
					currentBatsmanAlignment = batsman.transform.position.x - batsmanInitXPos - ballSpotAtCreaseLine.transform.position.x;
				}
				else if(currentBatsmanHand == "left"){
					currentBatsmanAlignment = batsmanInitXPos - batsman.transform.position.x + ballSpotAtCreaseLine.transform.position.x;
				}
				// Two-key combinations are tested before single keys, so holding left and up never
				// reaches the plain left branch. Up alone matches nothing and falls to the
				// defensive shots.
				if(leftArrowKeyDown == true && upArrowKeyDown == true){
					if(ballSpotLength < 15f){
						batsmanAnimation = "bt6LateCut";
						shotPlayed = "lateCut";
					}
					else if(currentBatsmanAlignment >= 0.3f){
						batsmanAnimation = "lateCutLowHeight";	
						shotPlayed = "lateCutLowHeight";
					}
					else{
						batsmanAnimation = "bt6ReverseSweep";
						shotPlayed = "reverseSweep";
					}
				}
				 
				else if(leftArrowKeyDown == true && downArrowKeyDown == true){
					if(powerShot == true){
						batsmanAnimation = "loftOffSide";
						shotPlayed = "loftOffSide";
					}
					else if(currentBatsmanAlignment >= 0.9f){
						batsmanAnimation = "extraCoverDrive";
						shotPlayed = "extraCoverDrive";
					}
					else if(currentBatsmanAlignment <= 0.3f && ballSpotLength < 13){
						batsmanAnimation = "backFootOffDrive";
						shotPlayed = "backFootOffDrive";
					}
					else if(ballSpotLength < 14.5f){
						batsmanAnimation = "bt6OffDrive";
						shotPlayed = "offDrive";
					}
					else{
						// Random.Range(1,10) with integers yields 1 to 9, so 6 to 9 (4 in 9) picks
						// the cover drive and 1 to 5 the inside-out version.
						if(Random.Range(1,10) > 5){
							batsmanAnimation = "bt6CoverDrive";
							shotPlayed = "coverDrive";
						}
						else{
							batsmanAnimation = "insideOutCoverDrive";
							shotPlayed = "insideOutCoverDrive";
						}
					}
				}
				
				else if(rightArrowKeyDown == true && upArrowKeyDown == true){
					if(ballSpotLength < 12){
						batsmanAnimation = "bt6HookShot";
						shotPlayed = "hookShot";
					}
					else if(ballSpotLength < 16){
						batsmanAnimation = "bt6LegGlance";
						shotPlayed = "legGlance";
					}
					else{
						if(currentBowlerType == "spin"){
							if(powerShot == true){
								batsmanAnimation = "bt6Sweep";
								shotPlayed = "sweep";
							}
							else{
								batsmanAnimation = "paddleSweep";
								shotPlayed = "paddleSweep";
							}
						}
						else{
							batsmanAnimation = "legGlanceYorkerLength";
							shotPlayed = "legGlanceYorkerLength";
						}
					}
				}
				
				else if(rightArrowKeyDown == true && downArrowKeyDown == true){
					if(powerShot == true){
						batsmanAnimation = "loftLegSide";
						shotPlayed = "loftLegSide";
					}
					else if(ballSpotLength <= 13){
						batsmanAnimation = "backFootOnDrive" ;
						shotPlayed = "backFootOnDrive";
					}
					else{
						batsmanAnimation = "bt6OnDrive";
						shotPlayed = "onDrive";
					}
				}
				 
				else if(downArrowKeyDown == true){
					if(powerShot == true){
						batsmanAnimation = "loftStraight";
						shotPlayed = "loftStraight";
					}
					else if(ballSpotLength <= 13 && currentBatsmanAlignment >= 0.3f){
						batsmanAnimation = "backFootStraightDrive";
						shotPlayed = "backFootStraightDrive";
					}
					else{
						batsmanAnimation = "bt6StraightDrive";
						shotPlayed = "straightDrive";
					}
				}
				
				else if(rightArrowKeyDown == true){
					// This is true only when alignment is at least 0.5 and the length is at least
					// 12; only then is the powerful sweep chosen.
					if ((currentBatsmanAlignment < 0.5f || ballSpotLength < 12) == false){
						batsmanAnimation = "powerfulSweepShot";
						shotPlayed = "powerfulSweepShot";
					}
					else if(ballSpotLength < 13){
						batsmanAnimation = "bt6PullShot";
						shotPlayed = "pullShot";
					}
					else{
						squareLegGlance = true;
						if(ballSpotLength < 16){
							batsmanAnimation = "bt6LegGlance";
							shotPlayed = "legGlance";
						}
						else{
							batsmanAnimation = "legGlanceYorkerLength";
							shotPlayed = "legGlanceYorkerLength";
						}
					}
				}
				
				else if(leftArrowKeyDown == true){
					// An unpowered shot with alignment at most 0.3 becomes a late square drive on
					// shorter lengths, or a front-foot off drive at 16 and beyond.
					if ((currentBatsmanAlignment <= 0.3f && powerShot == false) == true){
						if(ballSpotLength < 16){
							batsmanAnimation = "lateSquareDrive";
							shotPlayed = "lateSquareDrive";
						}
						else{
							batsmanAnimation = "frontFootOffDrive";
							shotPlayed = "frontFootOffDrive";
						}
					}
					else if(ballSpotLength < 12){
						batsmanAnimation = "bt6SquareCut";
						shotPlayed = "squareCut";
					}
					else if(ballSpotLength < 15){
						batsmanAnimation = "bt6SquareDrive";
						shotPlayed = "squareDrive";
					}
					else{
						batsmanAnimation = "frontFootOffDrive";
						shotPlayed = "frontFootOffDrive";
					}
				}	
				
				else{
					if(ballSpotLength < 15){
						batsmanAnimation = "backFootDefenseHighBall";
						shotPlayed = "backFootDefenseHighBall";
					}
					else if(Mathf.Abs(ballSpotAtCreaseLine.transform.position.x) > 0.6f){
						batsmanAnimation = "frontFootOffSideDefense";
						shotPlayed = "frontFootOffSideDefense";
					}
					else{
						batsmanAnimation = "bt6Defense";
						shotPlayed = "defense";
					}
				}
				
				// The table keys are the shot name plus a suffix, so every shotPlayed value except
				// "leave" needs both entries. The shot starts early enough for the bat to reach
				// its key frame when the ball covers the optimal length. For example, length 18 at
				// speed 18 takes 1 s, and frame 15 at 30 fps takes 0.5 s, so activation is 0.5 s
				// after release.
				float optimalShotLength = System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotLength"]);
				float optimalShotFrame = System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotFrame"]);
				optimalShotTime = optimalShotLength / horizontalSpeed;
				batReachingTimeForOptimalShotLength = optimalShotFrame / animationFPS;
				optimalShotActivationTime = optimalShotTime - batReachingTimeForOptimalShotLength;
			}
		}
		// Once the ball passes the activation limit with action 3, the bowling spot is hidden and,
		// if no shot was chosen, the batsman leaves the ball. The leave is then played by
		// ExecuteTheShot.
		if(ball.transform.position.z > shotActivationMaxLimit.transform.position.z &&
			action == 3
		  ){
			bowlingSpotScript.HideBowlingSpot();
			if(batsmanTriggeredShot == false){
				batsmanTriggeredShot = true;
				batsmanAnimation = "bt6Leave";
				shotPlayed = "leave";
			}
		}
	}
	
	public virtual void ExecuteTheShot (){
		GameObject tempObj = null;
		// Plays once per delivery, at the first call after release time plus activation time. A
		// negative activation time makes it fire at the first call after release.
		if(batsmanTriggeredShot == true && Time.time > (ballReleasedTime + optimalShotActivationTime) && batsmanMadeShot == false){
			batsmanMadeShot = true;
			batsman.animation.Play(batsmanAnimation);
			if(shotPlayed != "leave"){
				float optimalShotLength = System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotLength"]);
				float optimalShotFrame = System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotFrame"]);
				// This is the distance still left before the ball reaches the optimal shot length.
				// It goes negative once the ball is past that length.
				float ballTraveledDistance = optimalShotLength-DistanceBetweenTwoVector2(ballOriginGO,ball);
				float ballTraveledDistanceTime = ballTraveledDistance/horizontalSpeed;
				float batMovingFrameTime = optimalShotFrame/animationFPS;
				// The animation speed is scaled so the bat reaches its frame when the ball reaches
				// the optimal length. 0.5 s of swing with 0.25 s of ball travel left plays at
				// speed 2. The speed is capped at 3, which a late shot, with the ball already past
				// the optimal length, also gets.
				float executionTime = batMovingFrameTime/ballTraveledDistanceTime;
				if(executionTime > 3 || executionTime < 0) executionTime = 3;
				batsman.animation[batsmanAnimation].speed = executionTime;
			}
			// The queued standing clip follows the shot. Fielders 1 and 2 are set back to idle,
			// and the timestamp starts the commentary delay and the computer's run wait.
			batsman.animation.PlayQueued("bt6Standing");
			tempObj = fielder[1] as GameObject;
			tempObj.animation.Play("backToIdle");
			tempObj = fielder[2] as GameObject;
			tempObj.animation.Play("backToIdle");
			shotExecutionTime = Time.time;
			computerBatsmanNewRunAttempt = true;
			playShotCommentary = true;
			if(interfaceConnector != null){
				interfaceConnector.EnableShot(false);
			}
		}
	}
	
	public virtual void CommentaryForShotMade (){
		if(interfaceConnector != null){
			// Runs once per shot: 0.5 s after execution, and only if ExecuteTheShot has set the
			// flag. Most branches stay silent for power shots or when a fielder can pick the ball
			// up within 45 (50 for straight drives).
			if(Time.time > (shotExecutionTime + 0.5f) && playShotCommentary == true){
				playShotCommentary = false;
				if(shotPlayed == "offDrive" || shotPlayed == "coverDrive" || shotPlayed == "extraCoverDrive"){
					if(powerShot == false && shortestBallPickupDistance > 45){
						int index = Random.Range(0,coverDriveCommentary.length);//(lower,upper), upper excluded
						interfaceConnector.PlayCommentarySound(coverDriveCommentary[index] as string);
					}
				}
				else if(shotPlayed == "onDrive" || shotPlayed == "backFootOnDrive" || shotPlayed == "legGlance"){
					if(powerShot == false && shortestBallPickupDistance > 45){
						interfaceConnector.PlayCommentarySound("OnSideShot/Played beautifully");
					}
				}
				else if(shotPlayed == "straightDrive" || shotPlayed == "backFootStraightDrive"){
					if(powerShot == false && shortestBallPickupDistance > 50 ){
						interfaceConnector.PlayCommentarySound("CoverDrive/That was a superb drive");
					}
				}
				else if(shotPlayed == "squareCut" && shortestBallPickupDistance > 45){
					// Integer Range(0,2) picks entry 0 or 1. The square drive's Range(1,2) always
					// picks entry 1, so it shares the square cut's second line.
					int index = Random.Range(0,2);//(lower,upper-1)
					interfaceConnector.PlayCommentarySound(squareCommentary[index] as string);
				}
				else if(shotPlayed == "squareDrive" && shortestBallPickupDistance > 45){
					int index = Random.Range(1,2);//(lower,upper-1)
					interfaceConnector.PlayCommentarySound(squareCommentary[index] as string);
				}
			}
		}
	}
	
	/// <summary>
	/// Only the computer runs. It makes at most one attempt per shot, because ExecuteTheShot
	/// re-arms computerBatsmanNewRunAttempt and this method clears it, and it waits
	/// shotCompletionDuration after the shot first.
	/// </summary>
	public virtual void LookForRunByComputerBatsman (){
		if(battingBy == "computer"){
			if(canTakeRun == true){
				if(Time.time > (shotExecutionTime + shotCompletionDuration)){
					if(computerBatsmanNewRunAttempt == true){
						if(shortestBallPickupDistance > 42){//If in Catching Area Do not Run
							takeRun = true;
							computerBatsmanNewRunAttempt = false;
						}
					}
				}
			}
		}
	}
}
