/*
 * Runs the per-frame play around a single delivery: moving the user's bowling target, flagging
 * when a shot may be played, moving the ball along its path, and taking the wicket keeper through
 * a series of string states. ActivateWicketKeeper measures the keeper's position against the
 * ball's line once. WicketKeeperPreBattingActions then uses those values to pick a catch clip,
 * time it, and decide between a catch, a miss or a bowled appeal. WicketKeeperPostBattingActions
 * handles a return throw and any run-out. Both keeper methods advance only through
 * wicketKeeperStatus and timers counted from stayStartTime plus timeBetweenBalls, and they end at
 * "loopEnd" after reporting the ball through interfaceConnector. Every method reads per-frame
 * input or Time.deltaTime, so each expects one call per frame.
 */
using System;

public partial class GroundController : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Only acts while the user is bowling and may still move the spot. Arrow presses latch the
	/// four direction flags until the key is released, so a held key keeps moving the spot on later
	/// frames.
	/// </summary>
	public virtual void  UserChangingBowlingSpot()
	{
		if (this.bowlingBy == "user" && this.userBowlerCanMoveBowlingSpot == true) {
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow) == true) {
				this.upArrowKeyDown = true;
			}
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow) == true) {
				this.downArrowKeyDown = true;
			}
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow) == true) {
				this.leftArrowKeyDown = true;
			}
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow) == true) {
				this.rightArrowKeyDown = true;
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.UpArrow) == true) {
				this.upArrowKeyDown = false;
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.DownArrow) == true) {
				this.downArrowKeyDown = false;
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftArrow) == true) {
				this.leftArrowKeyDown = false;
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.RightArrow) == true) {
				this.rightArrowKeyDown = false;
			}
			// S locks the spot only once. Setting userBowlingSpotSelected and clearing
			// userBowlerCanMoveBowlingSpot stops all later movement in this method, and the spot
			// script is frozen.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.S) == true && this.userBowlingSpotSelected == false) {
				this.userBowlingSpotSelected = true;
				this.userBowlerCanMoveBowlingSpot = false;
				this.bowlingSpotScript.FreezeBowlingSpot();
			} else {
				if (this.userBowlingSpotSelected == false) {
					// These are default speeds in units per second, scaled by deltaTime below. A
					// touch drag may replace them for this frame.
					float horizontalIncrement = 2;
					float deeperIncrement = 5;
					// On a device build, the first touch's drag replaces the key flags. Speed
					// grows with the drag: a 50-pixel horizontal move gives 2*50/25 = 4 units per
					// second, twice the default.
					if (UnityEngine.Application.isEditor == false) {
						if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved) {
							var divider = 25;
							UnityEngine.Vector2 deltaPosition = UnityEngine.Input.GetTouch(0).deltaPosition;
							// Left and right are tested separately. For a positive x drag, the
							// else resets the speed to 2, and the right-hand test that follows
							// sets the scaled value. A zero x drag clears both flags.
							if (deltaPosition.x < 0) {
								this.leftArrowKeyDown = true;
								horizontalIncrement = (2 * UnityEngine.Mathf.Abs(deltaPosition.x)) / divider;
							} else {
								this.leftArrowKeyDown = false;
								horizontalIncrement = 2;
							}
							if (deltaPosition.x > 0) {
								this.rightArrowKeyDown = true;
								horizontalIncrement = (2 * UnityEngine.Mathf.Abs(deltaPosition.x)) / divider;
							} else {
								this.rightArrowKeyDown = false;
							}
							if (deltaPosition.y > 0) {
								this.upArrowKeyDown = true;
								deeperIncrement = (5 * UnityEngine.Mathf.Abs(deltaPosition.y)) / divider;
							} else {
								this.upArrowKeyDown = false;
								deeperIncrement = 5;
							}
							if (deltaPosition.y < 0) {
								this.downArrowKeyDown = true;
								deeperIncrement = (5 * UnityEngine.Mathf.Abs(deltaPosition.y)) / divider;
							} else {
								this.downArrowKeyDown = false;
							}
						}
						// With no finger down, all flags clear and the spot stops. In the editor
						// this whole block is skipped, so only the key flags apply.
						if (UnityEngine.Input.touchCount == 0) {
							this.leftArrowKeyDown = false;
							this.rightArrowKeyDown = false;
							this.upArrowKeyDown = false;
							this.downArrowKeyDown = false;
						}
					}
					// Each direction moves the spot by speed times deltaTime and then clamps it to
					// a limit marker. Moving left stops at the min marker's x, and moving right
					// stops at the max marker's x.
					if (this.leftArrowKeyDown == true) {
						this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x - horizontalIncrement * UnityEngine.Time.deltaTime, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z);
						if (this.bowlingSpotGO.transform.position.x < this.userBowlingMinLimit.transform.position.x) {
							this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.userBowlingMinLimit.transform.position.x, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z);
						}
					}
					if (this.rightArrowKeyDown == true) {
						this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x + horizontalIncrement * UnityEngine.Time.deltaTime, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z);
						if (this.bowlingSpotGO.transform.position.x > this.userBowlingMaxLimit.transform.position.x) {
							this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.userBowlingMaxLimit.transform.position.x, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z);
						}
					}
					// Up raises z but clamps to the min marker's z, and down lowers z but stops at
					// the max marker's z. So this clamp expects the min marker to lie at the
					// larger z.
					if (this.upArrowKeyDown == true) {
						this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z + deeperIncrement * UnityEngine.Time.deltaTime);
						if (this.bowlingSpotGO.transform.position.z > this.userBowlingMinLimit.transform.position.z) {
							this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x, this.bowlingSpotGO.transform.position.y, this.userBowlingMinLimit.transform.position.z);
						}
					}
					if (this.downArrowKeyDown == true) {
						this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x, this.bowlingSpotGO.transform.position.y, this.bowlingSpotGO.transform.position.z - deeperIncrement * UnityEngine.Time.deltaTime);
						if (this.bowlingSpotGO.transform.position.z < this.userBowlingMaxLimit.transform.position.z) {
							this.bowlingSpotGO.transform.position = new UnityEngine.Vector3(this.bowlingSpotGO.transform.position.x, this.bowlingSpotGO.transform.position.y, this.userBowlingMaxLimit.transform.position.z);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Sets canMakeShot when the ball's z lies strictly between the two activation markers and no
	/// shot has been triggered yet. This method only ever sets the flag to true.
	/// </summary>
	public virtual void  FindBatsmanCanMakeShot()
	{
		if (this.ball.transform.position.z > this.shotActivationMinLimit.transform.position.z
		    && this.ball.transform.position.z < this.shotActivationMaxLimit.transform.position.z
		    && this.batsmanTriggeredShot == false) {
			this.canMakeShot = true;
		}
	}
	/// <summary>
	/// Moves the ball one frame along a straight ground path at ballAngle, measured from +x toward
	/// +z. For example, ballAngle 90 gives cos 0, so x is unchanged and the whole
	/// horizontalSpeed*deltaTime goes into z.
	/// </summary>
	public virtual void  BallMovement()
	{
		float horizontalIncrement = UnityEngine.Mathf.Cos(this.ballAngle * this.DEG2RAD) * this.horizontalSpeed * UnityEngine.Time.deltaTime;
		float deeperIncrement = UnityEngine.Mathf.Sin(this.ballAngle * this.DEG2RAD) * this.horizontalSpeed * UnityEngine.Time.deltaTime;
		// The height works out to ballRadius - sin(ballProjectileAngle)*ballProjectileHeight. At
		// angles of 0 or 180 the ball sits one radius above zero, and the sign of
		// ballProjectileHeight decides whether the arc goes up or down.
		float yPoint = UnityEngine.Mathf.Sin(this.ballProjectileAngle * this.DEG2RAD) * this.ballProjectileHeight - this.ballRadius;
		float yPointDepressed = - yPoint;
		this.ballTransform.position = new UnityEngine.Vector3(this.ballTransform.position.x, yPointDepressed, this.ballTransform.position.z);
		this.ballTransform.position = new UnityEngine.Vector3(this.ballTransform.position.x + horizontalIncrement, this.ballTransform.position.y, this.ballTransform.position.z);
		this.ballTransform.position = new UnityEngine.Vector3(this.ballTransform.position.x, this.ballTransform.position.y, this.ballTransform.position.z + deeperIncrement);
		// Advancing the angle sweeps the height arc over time. One full arc takes 180 degrees,
		// because the sine is zero again at 180.
		this.ballProjectileAngle += this.ballProjectileAnglePerSecond * UnityEngine.Time.deltaTime;	
		// The ray-cast reference copies the ball's position and is then turned to face along the
		// ball's path.
		this.ballRayCastReferenceGOTransform.position = new UnityEngine.Vector3(this.ballTransform.position.x, this.ballTransform.position.y, this.ballTransform.position.z);
		this.ballRayCastReferenceGOTransform.position = new UnityEngine.Vector3(this.ballRayCastReferenceGOTransform.position.x, this.ballTransform.position.y, this.ballRayCastReferenceGOTransform.position.z);
		this.ballRayCastReferenceGOTransform.position = new UnityEngine.Vector3(this.ballRayCastReferenceGOTransform.position.x, this.ballRayCastReferenceGOTransform.position.y, this.ballTransform.position.z);
		
		// Converts ballAngle (measured from +x toward +z) into a Unity yaw (measured from +z
		// toward +x) and wraps it into 0..360. For example, ballAngle 120 gives (90-120+360)%360 =
		// 330, whose forward vector (-0.5, 0.866) matches cos 120 and sin 120.
		this.ballRayCastReferenceGOTransform.eulerAngles = new UnityEngine.Vector3(this.ballRayCastReferenceGOTransform.eulerAngles.x, (90 - this.ballAngle + 360) % 360, this.ballRayCastReferenceGOTransform.eulerAngles.z);
		// The spin is applied in world space, so the spin axes stay fixed instead of turning with
		// the ball's own rotation.
		this.ballTransform.Rotate(UnityEngine.Vector3.right * UnityEngine.Time.deltaTime * this.ballSpinningSpeedInX, UnityEngine.Space.World);
		this.ballTransform.Rotate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.ballSpinningSpeedInZ, UnityEngine.Space.World);
	}
	/// <summary>
	/// Measures the ground-plane offset from the ball to the keeper. Theta is the keeper's bearing,
	/// Atan2(x,z) in degrees, minus the ball's heading yaw (90 - ballAngle), which gives the angle
	/// between the ball's path and the keeper. The "opposite" value equals adjacent*|tan theta|.
	/// For example, with ballAngle 90 and an offset of x=1, z=3: adjacent is 3.162, theta is 18.43,
	/// hypotenuse is 3.333 and opposite is 1.054. Opposite is never negative, so the sign of theta
	/// is what tells which side the keeper is on.
	/// </summary>
	public virtual void  ActivateWicketKeeper()
	{
		this.wicketKeeperIsActive = true;
		float offsetX = this.wicketKeeper.transform.position.x - this.ball.transform.position.x;
		float offsetZ = this.wicketKeeper.transform.position.z - this.ball.transform.position.z;
		this.wicketKeeperAdjacentLength = UnityEngine.Mathf.Sqrt(offsetX * offsetX + offsetZ * offsetZ);
		this.wicketKeeperThetaBtwAdjAndHyp = UnityEngine.Mathf.Atan2(offsetX, offsetZ) * this.RAD2DEG - (90 - this.ballAngle);
		this.wicketKeeperHypotenuse = this.wicketKeeperAdjacentLength / UnityEngine.Mathf.Cos(this.wicketKeeperThetaBtwAdjAndHyp * this.DEG2RAD);
		this.wicketKeeperOppositeLength = UnityEngine.Mathf.Sqrt(this.wicketKeeperHypotenuse * this.wicketKeeperHypotenuse - this.wicketKeeperAdjacentLength * this.wicketKeeperAdjacentLength);
	}
	/// <summary>
	/// Each frame while the keeper is active, this picks a catch clip, starts it at the right
	/// distance, then settles the delivery as bowled, caught or missed. Each outcome is reported
	/// after its delay.
	/// </summary>
	public virtual void  WicketKeeperPreBattingActions()
	{
		if (this.wicketKeeperIsActive == true) {
			var offsetX = this.wicketKeeper.transform.position.x - this.ball.transform.position.x;
			var offsetZ = this.wicketKeeper.transform.position.z - this.ball.transform.position.z;
			var currentWicketKeeperToBallLength = UnityEngine.Mathf.Sqrt(offsetX * offsetX + offsetZ * offsetZ);
			// The clip is chosen on the first active frame. The flag prevents any reselection for
			// the rest of the delivery.
			if (this.wicketKeeperCatchingAnimationSelected == false) {
				this.wicketKeeperCatchingAnimationSelected = true;
				// These are the frame numbers within each clip at which the gloves meet the ball.
				// They are used below to decide when to start the clip.
				float closeUpCatchingFrame = 4;
				float middleCatchingFrame = 6;
				float sideCatchingFrame = 10;
				var spinBowlerCatchingFrom = 4; 
				var extremeCatchingFrame = 8; 
				// A ball less than 0.3 off the keeper's line is taken at the chest. For a spin
				// bowler whose bowling spot is within 6 of the keeper, the hip clip is used
				// instead. Otherwise a positive theta picks right-hand clips and any other theta
				// picks left-hand clips, with bands below 0.8, below 1.2, and beyond.
				if (this.wicketKeeperOppositeLength < 0.3f) {
					this.wicketKeeperCatchingFrame = closeUpCatchingFrame;
					this.wicketKeeperAnimationClip = "chestCatch";
					if (this.currentBowlerType == "spin" 
					    && this.DistanceBetweenTwoVector2(this.bowlingSpotGO, this.wicketKeeper) < 6) {
						this.wicketKeeperCatchingFrame = spinBowlerCatchingFrom;
						this.wicketKeeperAnimationClip = "spinHipCatch";
					}
				} 
				else if (this.wicketKeeperThetaBtwAdjAndHyp > 0) {
					if (this.wicketKeeperOppositeLength < 0.8f) {
						this.wicketKeeperAnimationClip = "rightShortCatch";
						this.wicketKeeperCatchingFrame = middleCatchingFrame;
					} else if (this.wicketKeeperOppositeLength < 1.2f) {
						this.wicketKeeperAnimationClip = "rightSideCatch";
						this.wicketKeeperCatchingFrame = sideCatchingFrame;
					} else {
						this.wicketKeeperAnimationClip = "extremeRightJump2";
						this.wicketKeeperCatchingFrame = extremeCatchingFrame;
					}
				} else {
					if (this.wicketKeeperOppositeLength < 0.8f) {
						this.wicketKeeperAnimationClip = "leftShortCatch";
						this.wicketKeeperCatchingFrame = middleCatchingFrame;
					} else if (this.wicketKeeperOppositeLength < 1.2f) {
						this.wicketKeeperAnimationClip = "leftSideCatch";
						this.wicketKeeperCatchingFrame = sideCatchingFrame;
					} else {
						this.wicketKeeperAnimationClip = "extremeLeftJump";
						this.wicketKeeperCatchingFrame = extremeCatchingFrame;
					}
				}
			}
			// A bowled ball takes priority whenever the status is empty or a catch attempt. The
			// keeper appeals, the timer starts, and the method returns before the catch checks run
			// this frame.
			if (this.wicketKeeperStatus == String.Empty || this.wicketKeeperStatus == "catchAttempt") {
				if (this.ballStatus == "bowled") {
					this.wicketKeeper.animation.Play("appealFast");
					this.stayStartTime = UnityEngine.Time.time;
					this.wicketKeeperStatus = "bowledEnd";
					this.waitForCommentary = true;
					return;
				}
			}
			// The trigger distance is catch frame / animationFPS * horizontalSpeed, which is how
			// far the ball travels before the clip reaches its catch frame. For example, frame 6
			// at 30 fps with speed 20 gives 4 units. Because it needs an empty status, it fires
			// only once.
			if (currentWicketKeeperToBallLength < this.wicketKeeperCatchingFrame / this.animationFPS * this.horizontalSpeed
			    && this.wicketKeeperStatus == String.Empty) {
				this.wicketKeeper.animation.CrossFade(this.wicketKeeperAnimationClip);
				this.wicketKeeperStatus = "catchAttempt";
				// For chest and hip catches, the keeper also slides sideways by the opposite
				// length over 0.2 s. A positive theta moves the keeper toward lower x.
				if (this.wicketKeeperAnimationClip == "chestCatch" || this.wicketKeeperAnimationClip == "spinHipCatch") {
					if (this.wicketKeeperThetaBtwAdjAndHyp > 0) {
						iTween.MoveTo(this.wicketKeeper, new Boo.Lang.Hash { { "x", this.wicketKeeper.transform.position.x - this.wicketKeeperOppositeLength }, { "time", 0.2f } });
					} else {
						iTween.MoveTo(this.wicketKeeper, new Boo.Lang.Hash { { "x", this.wicketKeeper.transform.position.x + this.wicketKeeperOppositeLength }, { "time", 0.2f } });
					}
				}
			}
			else {
				// The ball counts as reached when it is within 0.5 of the keeper in z or has a
				// greater z. If it is within catching distance, the catch completes: the timer
				// starts, the keeper's ball is shown, and the play ball is hidden and paused.
				if (UnityEngine.Mathf.Abs(this.wicketKeeper.transform.position.z - this.ball.transform.position.z) < 0.5f 
				    || this.wicketKeeper.transform.position.z < this.ball.transform.position.z) {
					if (this.wicketKeeperStatus == "catchAttempt" && this.wicketKeeperOppositeLength <= this.wicketKeeprMaxCatchingDistance) {
						this.stayStartTime = UnityEngine.Time.time;
						this.wicketKeeperStatus = "catchEnd";
						
						this.wicketKeeperBall.renderer.enabled = true;
						
						this.ShowBall(false);
						this.pauseTheBall = true;
						
						// Commentary for a non-wide ball depends on ballSpotLength: up to 13 gives
						// one line, strictly between 13 and 15 gives one of two lines at random,
						// and 15 or more speaks only if the ball at the stumps is within 0.3 of x
						// = 0. A wide gets no commentary here.
						if (this.wideBall == false 
						    && this.ballSpotLength <= 13) {
							
							if (this.interfaceConnector != null) {
								this.interfaceConnector.PlayCommentarySound(("WicketKeeper/Shortish delivery"));
							}
						} else if (this.wideBall == false 
						           && this.ballSpotLength > 13
						           && this.ballSpotLength < 15) {
							if (UnityEngine.Random.Range(0, 2) == 0) {
								if (this.interfaceConnector != null) {
									this.interfaceConnector.PlayCommentarySound(("WicketKeeper/Good length"));
								}
							} else {
								if (this.interfaceConnector != null) {
									this.interfaceConnector.PlayCommentarySound(("WicketKeeper/Perfect length"));
								}
							}
						} else if (this.wideBall == false
						           && this.ballSpotLength >= 15) {
							if (UnityEngine.Mathf.Abs(this.ballSpotAtStump.transform.position.x) <= 0.3f) {
								if (this.interfaceConnector != null) {
									this.interfaceConnector.PlayCommentarySound(("WicketKeeper/O that was a close"));
								}
							}
						}
						return;
					}
				}
				if (UnityEngine.Mathf.Abs(this.wicketKeeper.transform.position.z - this.ball.transform.position.z) < 0.5f 
				    || this.wicketKeeper.transform.position.z < this.ball.transform.position.z) {
					// When the same reach test finds the opposite length beyond the catching
					// distance, the catch is marked as missed. The main camera is turned off,
					// while the left side camera is turned on only when ARModeSelected is 0. Its
					// field of view is set to 35 either way.
					if (this.wicketKeeperStatus == "catchAttempt" && this.wicketKeeperOppositeLength > this.wicketKeeprMaxCatchingDistance) {
						this.wicketKeeperStatus = "catchMissed";
						if (CONTROLLER.ARModeSelected == 0) {
							this.leftSideCamera.enabled = true;
						}
						this.leftSideCamera.fieldOfView = 35;
						this.mainCamera.enabled = false;
						
						return;
					}
				}
				// After a bowled ball and 0.7 s, one commentary clip plays, and waitForCommentary
				// stops it repeating. Index 0 needs a non-hat-trick ball, a ballSpotLength between
				// 17.5 and 18, and Range(1,10) > 5, which is 4 of the 9 values. Otherwise the
				// integer Range(1,3) picks index 1 or 2.
				if (this.wicketKeeperStatus == "bowledEnd") {
					if (this.stayStartTime + 0.7f < UnityEngine.Time.time 
					    && this.waitForCommentary == true) {
						this.waitForCommentary = false;
						if (this.hattrickBall == false
						    && this.ballSpotLength > 17.5f
						    && this.ballSpotLength < 18 && (UnityEngine.Random.Range(1,10) > 5)) {
							if (this.interfaceConnector != null) {
								this.interfaceConnector.PlayCommentarySound(("" + this.bowledCommentary[0]));
							}
						} else {
							var commentaryIndex = UnityEngine.Random.Range(1, 3);
							if (this.interfaceConnector != null) {
								this.interfaceConnector.PlayCommentarySound((("" + this.bowledCommentary[commentaryIndex])));
							}
						}
					}
					// After 1 s plus timeBetweenBalls, the status becomes "loopEnd", so no later
					// branch runs, and the ball is reported. The arguments depend on noBall first,
					// then on freeHit.
					if (this.stayStartTime + 1 + this.timeBetweenBalls < UnityEngine.Time.time) {
						this.wicketKeeperStatus = "loopEnd";
						if (this.interfaceConnector != null) {
							if (this.noBall == true) {
								this.interfaceConnector.UpdateCurrentBall(0, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, CONTROLLER.StrikerIndex, false);
							} else if (this.freeHit == true) {
								this.interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, CONTROLLER.StrikerIndex, false);
							} else if (this.noBall == false && this.freeHit == false) {
								this.interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 1, 1, CONTROLLER.CurrentBowlerIndex, 0, CONTROLLER.StrikerIndex, false);
							}
						}
					}
				} else if (this.wicketKeeperStatus == "catchEnd") {
					// After the catch delay, a wide goes through an umpire-signal stage. The
					// umpire camera starts at the main umpire's start position, is set to height
					// 2, moved 3 further in z, and turned to yaw 180. Its pitch is 5 plus the
					// integer Range(0,5), so between 5 and 9.
					if (this.stayStartTime + 1 + this.timeBetweenBalls < UnityEngine.Time.time) {
						if (this.wideBall == true) {
							this.stayStartTime = UnityEngine.Time.time;
							this.wicketKeeperStatus = "waitForWideSignal";
							this.mainCamera.enabled = false;
							this.rightSideCamera.enabled = false;
							this.leftSideCamera.enabled = false;
							this.closeUpCamera.enabled = false;
							if (CONTROLLER.ARModeSelected == 0) {
								this.umpireCamera.enabled = true;
							}
							this.umpireCamera.transform.position = this.mainUmpireInitPosition;
							this.umpireCamera.transform.position = new UnityEngine.Vector3(this.umpireCamera.transform.position.x, 2, this.umpireCamera.transform.position.z);
							this.umpireCamera.transform.position = new UnityEngine.Vector3(this.umpireCamera.transform.position.x, this.umpireCamera.transform.position.y, this.umpireCamera.transform.position.z + 3);
							this.umpireCamera.transform.eulerAngles = new UnityEngine.Vector3(this.umpireCamera.transform.eulerAngles.x, 180, this.umpireCamera.transform.eulerAngles.z);
							this.umpireCamera.transform.eulerAngles = new UnityEngine.Vector3(5 + UnityEngine.Random.Range(0, 5), this.umpireCamera.transform.eulerAngles.y, this.umpireCamera.transform.eulerAngles.z);
							// The umpire's signal follows noBall, even on this wide path.
							if (this.noBall == true) {
								this.mainUmpire.animation.Play("noBall");
							} else {
								this.mainUmpire.animation.Play("wide");
							}
							if (this.interfaceConnector != null) {
								this.interfaceConnector.PlayGameSound("Beaten");
							}
						} else {
							// A caught ball that is not a wide is reported straight away, with the
							// arguments again chosen by noBall and then freeHit.
							this.wicketKeeperStatus = "loopEnd";
							if (this.interfaceConnector != null) {
								if (this.noBall == true) {
									this.interfaceConnector.UpdateCurrentBall(0, 1, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
								} else if (this.freeHit == true) {
									this.interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
								} else if (this.noBall == false && this.freeHit == false) {
									this.interfaceConnector.UpdateCurrentBall(1, 1, 0, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
								}
							}
						}
					}
				} else if (this.wicketKeeperStatus == "waitForWideSignal") {
					// The wide signal is held for 2 s plus timeBetweenBalls before the single
					// report.
					if (this.stayStartTime + 2 + this.timeBetweenBalls < UnityEngine.Time.time) {
						this.wicketKeeperStatus = "loopEnd";
						if (this.interfaceConnector != null) {
							this.interfaceConnector.UpdateCurrentBall(0, 0, 0, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs the keeper after the batting phase, driven only by wicketKeeperStatus. It waits for the
	/// ball to be played, collects a return throw, then finishes with a plain report or a run-out
	/// appeal and the umpire's decision.
	/// </summary>
	public virtual void  WicketKeeperPostBattingActions()
	{
		if (this.wicketKeeperStatus == "waitForBall") {
			// These two checks are independent. A boundary cross-fades to idle, while a wicket
			// snaps to idle with Play, and either one sets the status to "finish".
			if (this.ballOnboundaryLine == true) {
				this.wicketKeeper.animation.CrossFade("idle");
				this.wicketKeeperStatus = "finish";
			}
			if (this.ballResult == "wicket") {
				this.wicketKeeper.animation.Play("idle");
				this.wicketKeeperStatus = "finish";
			}
		} else if (this.wicketKeeperStatus == "waitToCollect") {
			// The collection distance is 6 animation frames of ball travel; for example, 6/30*20
			// gives 4 units. Once the ball is inside it, runs are turned off, and runOut decides
			// whether the keeper plays the stump-and-appeal clip or collects and stands.
			float ramDist = 6;
			float collectionDistance = ramDist / this.animationFPS * this.horizontalSpeed;
			if (this.DistanceBetweenTwoVector2(this.ball, this.wicketKeeper) < collectionDistance) {
				this.canTakeRun = false;
				if (this.interfaceConnector != null) {
					this.interfaceConnector.EnableRun(false);
				}
				if (this.runOut == true) {
					if (this.interfaceConnector != null) {
						this.interfaceConnector.PlayGameSound("Cheer");
						this.interfaceConnector.PlayGameSound("Bowled");
					}
					this.wicketKeeper.animation.Play("collectStumpAppeal");
					this.wicketKeeperStatus = "collectTheThrowAndStump";
				} else {
					this.wicketKeeperStatus = "collectTheThrow";
					this.wicketKeeper.animation.Play("collectAndStand");
				}
			}
		} else if (this.wicketKeeperStatus == "collectTheThrow" || this.wicketKeeperStatus == "collectTheThrowAndStump") {
			// The ball counts as in hand within 1 unit. The play ball is paused and hidden, and
			// the keeper's ball is shown.
			if (this.DistanceBetweenTwoVector2(this.ball, this.wicketKeeper) < 1) {
				this.ballStatus = String.Empty;
				this.pauseTheBall = true;
				
				this.wicketKeeperBall.renderer.enabled = true;
				this.ShowBall(false);
				
				if (this.wicketKeeperStatus == "collectTheThrow") {
					// Praise needs a pickup distance over 55, a random roll of 6 to 9, a
					// connector, and a throwingFirstBounceDistance of zero.
					if (this.shortestBallPickupDistance > 55 && (UnityEngine.Random.Range(1,10) > 5)
					    && this.interfaceConnector != null && this.throwingFirstBounceDistance == 0) {
						this.interfaceConnector.PlayCommentarySound(("GoodFielding/A very good throw"));
					}
					this.stayStartTime = UnityEngine.Time.time;
					this.wicketKeeperStatus = "end";
				} else if (this.wicketKeeperStatus == "collectTheThrowAndStump") {
					// While the ball stays within reach, the keeper faces stump1 each frame until
					// the appeal clip passes frame 10, which is 10/animationFPS seconds. Then
					// runOut is copied into isRunOut, the timer starts, and the stump animation is
					// chosen by postBattingWicketKeeperDirection. Any other direction plays no
					// stump animation.
					float startChangeDirection = 10;
					this.wicketKeeper.transform.LookAt(this.stump1Spot.transform);
					if (this.wicketKeeper.animation["collectStumpAppeal"].time > startChangeDirection / this.animationFPS) {
						this.isRunOut = this.runOut;
						this.stayStartTime = UnityEngine.Time.time;
						this.wicketKeeperStatus = "runOutAppeal";
						
						if (this.isRunOut == true
						    && (UnityEngine.Random.Range(1,10) > 5) && this.interfaceConnector != null) {
							this.interfaceConnector.PlayCommentarySound(("RunOut/Poor running between"));
						}
						
						
						if (this.postBattingWicketKeeperDirection == "straight") {
							this.stump1.animation.Play("legSideStumping");
						} else if (this.postBattingWicketKeeperDirection == "offSide") {
							this.stump1.animation.Play("fielderRunoutIn");
						} else if (this.postBattingWicketKeeperDirection == "legSide") {
							this.stump1.animation.Play("fielderRunoutAway");
						}
					}
				}
			}
		} else if (this.wicketKeeperStatus == "end") {
			// After 1 s plus timeBetweenBalls, the ball is reported along with
			// currentBallNoOfRuns.
			if (this.stayStartTime + 1 + this.timeBetweenBalls < UnityEngine.Time.time) {
				this.wicketKeeperStatus = "loopEnd";
				if (this.interfaceConnector != null) {
					if (this.noBall == true) {
						this.interfaceConnector.UpdateCurrentBall(0, 1, this.currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					} else if (this.freeHit == true) {
						this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					} else if (this.noBall == false && this.freeHit == false) {
						this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					}
				}
			}
		} else if (this.wicketKeeperStatus == "runOutAppeal") {
			// After the appeal delay, the view switches to the umpire camera at the side-umpire
			// spot. It sits at height 1.5, faces yaw 90, and slides 3 units along x over 2 s. The
			// side umpire gives the decision from isRunOut, and commentary is armed only when the
			// batsman is out.
			if (this.stayStartTime + 1 + this.timeBetweenBalls < UnityEngine.Time.time) {
				this.stayStartTime = UnityEngine.Time.time;
				this.wicketKeeperStatus = "waitForResult";
				this.mainCamera.enabled = false;
				this.previewCamera.enabled = false;
				this.rightSideCamera.enabled = false;
				this.leftSideCamera.enabled = false;
				if (CONTROLLER.ARModeSelected == 0) {
					this.umpireCamera.enabled = true;
				}
				this.umpireCamera.transform.position = this.sideUmpireCameraSpot.transform.position;
				this.umpireCamera.transform.position = new UnityEngine.Vector3(this.umpireCamera.transform.position.x, 1.5f, this.umpireCamera.transform.position.z);
				this.umpireCamera.transform.eulerAngles = new UnityEngine.Vector3(this.umpireCamera.transform.eulerAngles.x, 90, this.umpireCamera.transform.eulerAngles.z);
				iTween.MoveTo(this.umpireCamera.gameObject, new Boo.Lang.Hash { { "x", this.umpireCamera.transform.position.x + 3 }, { "time", 2 }, { "easetype", "easeInOutSine" } });
				if (this.isRunOut == true) {
					this.sideUmpire.animation.Play("runOut");
					if (this.interfaceConnector != null) {
						this.interfaceConnector.PlayGameSound("Cheer");
					}
					this.waitForCommentary = true;
				} else {
					this.sideUmpire.animation.Play("notRunOut");
					if (this.interfaceConnector != null) {
						this.interfaceConnector.PlayGameSound("Beaten");
					}
				}
			}
		} else if (this.wicketKeeperStatus == "waitForResult") {
			// The run-out commentary plays once, 1 s plus timeBetweenBalls after the decision.
			if (this.isRunOut == true && this.waitForCommentary == true) {
				if (this.stayStartTime + 1 + this.timeBetweenBalls < UnityEngine.Time.time) {
					this.waitForCommentary = false;
					if (this.interfaceConnector != null) {
						this.interfaceConnector.PlayCommentarySound(("RunOut/And there goes"));
					}
				}
			}
			// After 3 s plus timeBetweenBalls, the ball is reported and the delivery loop ends.
			// For a run-out, the last index argument is NonStrikerIndex for an even run count and
			// StrikerIndex for an odd one; for example, 2 runs gives NonStrikerIndex. The run-out
			// report branches only on noBall, not on freeHit.
			if (this.stayStartTime + 3 + this.timeBetweenBalls < UnityEngine.Time.time) {
				this.wicketKeeperStatus = "loopEnd";
				if (this.isRunOut == true) {
					int streakerIDTemp;
					if (this.currentBallNoOfRuns % 2 == 0) {
						streakerIDTemp = CONTROLLER.NonStrikerIndex;
					} else {
						streakerIDTemp = CONTROLLER.StrikerIndex;
					}
					if (this.interfaceConnector != null) {
						if (this.noBall == true) {
							this.interfaceConnector.UpdateCurrentBall(0, 1, this.currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 1, 4, CONTROLLER.CurrentBowlerIndex, 0, streakerIDTemp, false);
						} else if (this.noBall == false) {
							this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 1, 4, CONTROLLER.CurrentBowlerIndex, 0, streakerIDTemp, false);
						}
					}
				} else if (this.interfaceConnector != null) {
					if (this.noBall == true) {
						this.interfaceConnector.UpdateCurrentBall(0, 1, this.currentBallNoOfRuns, 1, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					} else if (this.freeHit == true) {
						this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					} else if (this.freeHit == false && this.noBall == false) {
						this.interfaceConnector.UpdateCurrentBall(1, 1, this.currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
					}
				}
			}
		}
	}
}
