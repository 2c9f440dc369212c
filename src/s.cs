/*
 * Simulates one cricket delivery per cycle: Update dispatches on action, which goes from 0
 * (batsman readies) and 1 (bowler waits) to 2 (run-up), 3 (ball bowled at a random spot) and 4
 * (ball off the bat). Flight is a sine arc whose phase runs toward 360 while x and z advance along
 * bowlingAngle. Each time the phase reaches 360 the ball bounces and the arc restarts lower. Keys,
 * read in every phase, pick a shot, and a table filled by Main times its animation. Trigger hits
 * on the bat or stump change state, and Q or crossing the boundary resets everything.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class s : MonoBehaviour
{
	/// <summary>
	/// Degree and radian conversion factors. Every angle field here is kept in degrees and
	/// converted only when it is passed to Mathf trig functions.
	/// </summary>
	float DEG2RAD=0.017453292f;	
	float RAD2DEG=57.295776f;

	/**** BALL ****/
	GameObject ball;
	GameObject ballShadowGO;
	GameObject ballOriginGO;
	Vector3 ballInitPosition;
	float ballRadius=0.05f;
	int ballNoOfBounce;
	/// <summary>
	/// Phase of the sine arc in degrees. At 270 the ball is at full height and at 360 it touches
	/// the ground, so a bowled ball covers 270 to 360 before its first bounce.
	/// </summary>
	float ballProjectileAngle=270;
	/// <summary>
	/// Degrees per second that the arc advances. FindBowlingParameters sets it so the first landing
	/// falls on the bowling spot, and each bounce then scales it up.
	/// </summary>
	float ballProjectileAnglePerSecond;
	float ballProjectileHeight=2.3f;
	/// <summary>
	/// Ground speed in units per second along bowlingAngle. Bounces after a bat hit reduce it, and
	/// ResetTheAll restores it to 22.
	/// </summary>
	float horizontalSpeed=22;
	/// <summary>
	/// Direction of horizontal travel in degrees, measured from +x toward +z. A value of 90 moves
	/// the ball along +z and 270 along -z.
	/// </summary>
	float bowlingAngle;
	string ballStatus=string.Empty;

	/**** BATSMAN ****/
	GameObject batsman;
	GameObject batCollider;
	/// <summary>
	/// Two markers bounding the random bowling spot in x and z.
	/// </summary>
	GameObject RHBatsmanMaxBowlLimitGO;
	GameObject RHBatsmanMinBowlLimitGO;
	Vector3 batsmanInitPosition;

	string shotPlayed=string.Empty;
	string batsmanAnimation=string.Empty;
	/// <summary>
	/// The z limits of the window in which a shot may be chosen.
	/// </summary>
	GameObject shotActivationMinLimit;
	GameObject shotActivationMaxLimit;
	GameObject batsmanMovementLimit;
	/// <summary>
	/// Becomes true once the ball is inside the shot window and is cleared only by ResetTheAll, so
	/// the S key stays usable for the rest of the delivery until a shot is triggered.
	/// </summary>
	bool canMakeShot;
	/// <summary>
	/// Set when a shot is chosen, either by key or by the automatic leave, and it blocks any second
	/// choice. batsmanMadeShot then records that the shot's animation has started.
	/// </summary>
	bool batsmanTriggeredShot;
	bool batsmanMadeShot;
	bool batsmanCanMoveLeftRight;
	/// <summary>
	/// Lets the forward, backward and idle crossfades fire once per change of movement rather than
	/// on every frame a key is held.
	/// </summary>
	bool batsmanOnLeftRightMovement;
	/// <summary>
	/// Seconds after the run-up starts during which the batsman may step sideways.
	/// </summary>
	float batsmanLeftRightMovementDuring=2;

	/**** WICKET KEEPER ****/
	GameObject wicketKeeper;
	Vector3 wicketKeeperInitPosition;

	/**** MISC ****/
	int animationFPS=25;
	/// <summary>
	/// Keys are a shot name followed by OptimalShotLength or OptimalShotFrame, so they must match
	/// the strings stored in shotPlayed. Main fills this table.
	/// </summary>
	Hashtable optimalShotTable=new Hashtable();
	float optimalShotTime;
	float ballReleasedTime;
	float batReachingTimeForOptimalShotLength;
	float optimalShotActivationTime;

	/**** Bowler ****/
	GameObject bowler;
	GameObject bowlerBall;
	GameObject bowlingSpotGO;
	BowlingSpot bowlingSpotScript;

	float ballSpotLength;
	GameObject bowlerInitPointGO;
	GameObject bowlerBallReleasePointGO;
	GameObject bowlerFinalStayPointGO;
	float bowlerRunningSpeed=5;
	string currentBowlerType="fast";
	float bowlingStartingTime;
	/// <summary>
	/// Seconds after the run-up starts at which the bowler stops moving.
	/// </summary>
	float bowlerRunupTime=4.84f;

	/// <summary>
	/// Phase index that Update switches on.
	/// </summary>
	int action;

	Camera mainCamera;
	Vector3 mainCameraZoomOutPosition=new Vector3(0,6.8f,-60);
	Vector3 mainCameraZoomInPosition=new Vector3(0,6.8f,-45);
	Vector3 mainCameraPitchPosition=new Vector3(0,10,-60);
	Vector3 mainCameraInitRotation=new Vector3(7.5f,0,0);

	GameObject stump1;
	GameObject stump2;
	GameObject outOfPitch;
	bool mainCameraOnTopDownView;

	public Camera rightSideCamera;
	public Camera leftSideCamera;

	GameObject groundCenterPoint;

	//***** D E B U G *****//
	// BOOL
	bool upArrowKeyDown;
	bool downArrowKeyDown;
	bool leftArrowKeyDown;
	bool rightArrowKeyDown;
	bool shiftKeyDown;
	bool powerShot;

	float batsmanWaitSeconds=2;
	float bowlerWaitSeconds=4f;
	float currentBallStartTime;

	float topDownViewStartTime;
	float topDownViewZoomingSecs=1;

	/// <summary>
	/// Caches scene objects by name and records the start positions that ResetTheAll restores. It
	/// then snaps the camera to the pitch view and starts the zoom-out to the bowler.
	/// </summary>
	public void Awake() 
	{
		ball=GameObject.Find("Ball");
		ball.renderer.enabled=false;

		ballShadowGO=GameObject.Find("BallShadow");
		ballOriginGO=GameObject.Find("BallOrigin");

		bowlingSpotGO=GameObject.Find("BowlingSpot");
		bowlingSpotScript=(BowlingSpot)bowlingSpotGO.GetComponent(typeof(BowlingSpot));
		
		batCollider=GameObject.Find("BatCollider");

		batsman=GameObject.Find("Batsman");
		RHBatsmanMaxBowlLimitGO=GameObject.Find("RHBatsmanMaxBowlLimit");
		RHBatsmanMinBowlLimitGO=GameObject.Find("RHBatsmanMinBowlLimit");

		batsmanInitPosition=batsman.transform.position;

		shotActivationMinLimit=GameObject.Find("ShotActivationMinLimit");
		shotActivationMaxLimit=GameObject.Find("ShotActivationMaxLimit");

		batsmanMovementLimit=GameObject.Find("BatsmanMovementLimit");
		
		bowler=GameObject.Find("/Bowler");
		bowlerBall=GameObject.Find("/Bowler/Armature/Sphere");
		bowlerInitPointGO=GameObject.Find("BowlerInitPoint");
		bowlerBallReleasePointGO=GameObject.Find("BowlerBallReleasePoint");
		bowlerFinalStayPointGO=GameObject.Find("BowlerFinalStayPoint");
		
		wicketKeeper=GameObject.Find("WicketKeeper");		
		wicketKeeperInitPosition=wicketKeeper.transform.position;

		groundCenterPoint=GameObject.Find("GroundCenterPoint");

		stump1=GameObject.Find("Stump1");		
		stump2=GameObject.Find("Stump2");
		outOfPitch=GameObject.Find("OutOfPitch");
		
		// The marker stays hidden until BowlerWaiting picks a new spot.
		bowlingSpotScript.HideBowlingSpot();

		ballInitPosition=ball.transform.position;

		mainCamera=Camera.main;
		
		// Starts the clock that both BatsmanWaiting and BowlerWaiting compare against.
		currentBallStartTime=Time.time;

		InitCamera();
		ZoomCameraToBowler();
	}
	
	public void Start () 
	{
		rightSideCamera.enabled=false;
		leftSideCamera.enabled=false;
	}

	public void OnGUI() 
	{

	}

	/// <summary>
	/// Returns per-ball state to its start values and restarts the phase cycle at 0. bowlingAngle,
	/// ballProjectileAnglePerSecond and ballSpotLength are not reset here, because
	/// FindBowlingParameters recomputes them before phase 3 uses them.
	/// </summary>
	public void ResetTheAll () 
	{
		currentBallStartTime=Time.time;

		action=0;

		ballNoOfBounce=0;
		
		// Restores the arc parameters that bounces shrink or scale.
		ballProjectileAngle=270;
		ballProjectileHeight=2.3f;
		horizontalSpeed=22;

		bowlerRunningSpeed=5;
		
		stump1.animation.Play("idle");

		ball.transform.position=ballInitPosition;
		ball.renderer.enabled=false; 
		
		batsman.transform.position=batsmanInitPosition;
		
		bowler.transform.position=bowlerInitPointGO.transform.position;
		bowlerBall.renderer.enabled=true;
		
		batsman.animation.Play("bt6Standing");

		wicketKeeper.animation.Play("idle");
		wicketKeeper.transform.position=wicketKeeperInitPosition;
	
		ballStatus=string.Empty;
		shotPlayed=string.Empty;
		canMakeShot=false;
		batsmanTriggeredShot=false;
		batsmanMadeShot=false;
		batsmanCanMoveLeftRight=false;
		batsmanOnLeftRightMovement=false;
		powerShot=false;

		mainCameraOnTopDownView=false;
		// A narrow field of view, which LookForMainCameraTopDownView widens during its zoom.
		mainCamera.fieldOfView=8;

		mainCamera.transform.eulerAngles=new Vector3(7.5f,mainCamera.transform.eulerAngles.y,mainCamera.transform.eulerAngles.z);
		rightSideCamera.enabled=false;
		leftSideCamera.enabled=false;
		mainCamera.enabled=true;
		rightSideCamera.fieldOfView=50;
		leftSideCamera.fieldOfView=50;

		// InitCamera overwrites the camera's position and rotation, and the zoom tween then eases
		// it back out.
		InitCamera();
		ZoomCameraToBowler();

		print("***  R E S E T  ***");
	}

	/// <summary>
	/// Shows the spot marker and places it at a random x and a random z, each between the matching
	/// coordinates of the two limit markers. Its height stays unchanged.
	/// </summary>
	public void FindNewBowlingSpot () 
	{
		bowlingSpotScript.ShowBowlingSpot();
		
		bowlingSpotGO.transform.position=new Vector3(Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.x,RHBatsmanMinBowlLimitGO.transform.position.x),bowlingSpotGO.transform.position.y,bowlingSpotGO.transform.position.z);
		bowlingSpotGO.transform.position=new Vector3(bowlingSpotGO.transform.position.x,bowlingSpotGO.transform.position.y,Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.z,RHBatsmanMinBowlLimitGO.transform.position.z));
	}

	/// <summary>
	/// Opens the shot window when the ball's z lies strictly between the two activation limits.
	/// Nothing in this method closes the window again.
	/// </summary>
	public void FindBatsmanCanMakeShot () 
	{
		if(ball.transform.position.z > shotActivationMinLimit.transform.position.z)
		{
			if(ball.transform.position.z < shotActivationMaxLimit.transform.position.z)
			{
				if(!batsmanTriggeredShot)
				{
					canMakeShot=true;
				}
			}
		}
	}



	/// <summary>
	/// Advances the ball by one frame. The height is sin(angle) times ballProjectileHeight minus
	/// the radius, negated. At 270 with a height of 2.3 this gives y 2.35, and at 360 it gives y
	/// 0.05, so the ball rests on its radius. The x and z coordinates move by the cos and sin of
	/// bowlingAngle times the speed and frame time.
	/// </summary>
	public void BallMovement () 
	{
		float xVelocity=Mathf.Cos(bowlingAngle*DEG2RAD)*horizontalSpeed*Time.deltaTime;
		float zVelocity=Mathf.Sin(bowlingAngle*DEG2RAD)*horizontalSpeed*Time.deltaTime;
		
		float ballHeight=Mathf.Sin(ballProjectileAngle *DEG2RAD)*ballProjectileHeight-ballRadius;
		float ballYPosition=-ballHeight;
		
		ball.transform.position=new Vector3(ball.transform.position.x,ballYPosition,ball.transform.position.z);
		ball.transform.position=new Vector3(ball.transform.position.x+xVelocity,ball.transform.position.y,ball.transform.position.z);
		ball.transform.position=new Vector3(ball.transform.position.x,ball.transform.position.y,ball.transform.position.z+zVelocity);
		
		// The phase is advanced after the ball is placed, so the callers' bounce checks see the
		// value the next frame will use.
		ballProjectileAngle+=ballProjectileAnglePerSecond * Time.deltaTime;
	}

	/// <summary>
	/// Handles bowled flight. When the phase reaches 360 the ball bounces and the arc restarts at
	/// 180, so it rises from the ground again. The arc rate goes up 10% and the height drops to
	/// 60%; the first bounce takes 2.3 to 1.38.
	/// </summary>
	public void BowlingBallMovement () 
	{
		BallMovement();

		if(ballProjectileAngle>=360)
		{
			ballNoOfBounce+=1;
			ballProjectileAngle=180;
			ballProjectileAnglePerSecond*=1.1f;
			ballProjectileHeight*=0.6f;
		}
	}

	/// <summary>
	/// Aims the ball from the origin at the bowling spot. The spot is taken into the origin's local
	/// space, and 90 minus atan2(x,z) gives the direction BallMovement uses: a spot straight ahead
	/// gives 90, and one equally ahead and toward +x gives 45. The arc rate makes 90 degrees of arc
	/// take ballSpotLength/horizontalSpeed seconds. For example, a length of 18 at speed 22 gives
	/// 110 degrees per second and a landing after about 0.82 s.
	/// </summary>
	public void FindBowlingParameters () 
	{
		Vector3 dir=ballOriginGO.transform.InverseTransformPoint(bowlingSpotGO.transform.position);
		bowlingAngle=90-Mathf.Atan2(dir.x,dir.z)*RAD2DEG;
		
		ballSpotLength=(ballOriginGO.transform.position-bowlingSpotGO.transform.position).magnitude;
		ballProjectileAnglePerSecond=(90/ballSpotLength)*horizontalSpeed;
	}

	/// <summary>
	/// Handles flight after a bat hit. Each bounce raises the arc rate 10%, cuts the speed to 80%
	/// and halves the height. After more than three bounces the arc rate is zero, so the height
	/// holds where the phase stopped. The speed then shrinks by (100-10*dt)/100 each frame, about
	/// 10% per second.
	/// </summary>
	public void BattingBallMovement () 
	{
		BallMovement();

		if(ballProjectileAngle>=360)
		{
			ballNoOfBounce+=1;
			ballProjectileAngle=180;
			ballProjectileAnglePerSecond*=1.1f;
			horizontalSpeed*=0.8f;
			ballProjectileHeight*=0.5f;
		}

		if(ballNoOfBounce>3)
		{
			ballProjectileAnglePerSecond=0;
			horizontalSpeed*=(100-(10*Time.deltaTime))/100;									
		}
	}

	public void UpdateBallShadow () 
	{
		// The shadow follows the ball's full position each frame, including its height.
		ballShadowGO.transform.position=ball.transform.position;
	}

	public void GetUserInputs ()
	{
		/*****************************/
		/*****  INIT AN OVER  ********/
		/*****************************/
		if(Input.GetKeyDown(KeyCode.Space)==true)
		{
			// Space starts a run-up at once, skipping phases 0 and 1. It does not place a new
			// bowling spot or enable batsman movement.
			bowlingStartingTime=Time.time;
			bowler.animation.CrossFade("BowlerRunup");
			
			batsman.animation.CrossFade("bt6PreIdle");
			batsman.animation.PlayQueued("bt6Idle",QueueMode.CompleteOthers);
			
			ZoomCameraToPitch();
			
			action=2;
		}
		
		
		/*****  BOWLING SEQUENCE  ********/
		/*****************************/
		if(Input.GetKeyDown(KeyCode.Return)==true)
		{
			// Return jumps straight to phase 3 and launches the ball from its current position
			// without the release step. ballReleasedTime and the ball's visibility therefore keep
			// their earlier values.
			FindBowlingParameters();
			action=3;	
		}
		
		/*****************************/
		/*****  RESET THE ALL  *******/
		/*****************************/
		
		if(Input.GetKeyDown(KeyCode.Q)==true)
		{
			ResetTheAll();
		}
		
		if(Input.GetKeyDown(KeyCode.UpArrow)==true){
			upArrowKeyDown=true;
		}
		if(Input.GetKeyDown(KeyCode.DownArrow)==true){
			downArrowKeyDown=true;
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)==true){
			leftArrowKeyDown=true;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)==true){
			rightArrowKeyDown=true;
		}
		if(Input.GetKeyDown(KeyCode.LeftShift)==true){
			shiftKeyDown=true;
		}
		
		if(Input.GetKeyUp(KeyCode.UpArrow)==true){
			upArrowKeyDown=false;
		}
		if(Input.GetKeyUp(KeyCode.DownArrow)==true){
			downArrowKeyDown=false;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow)==true){
			leftArrowKeyDown=false;
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)==true){
			rightArrowKeyDown=false;
		}
		if(Input.GetKeyUp(KeyCode.LeftShift)==true){
			shiftKeyDown=false;
		}
		
		//left right movement..
		if(batsmanCanMoveLeftRight==true){
			// While movement is allowed, left steps the batsman toward -x and right toward +x at
			// 0.3 units per second. Left wins when both keys are held, and releasing both returns
			// the batsman to idle.
			if(leftArrowKeyDown==true){
				batsman.transform.position=new Vector3(batsman.transform.position.x-0.3f*Time.deltaTime,batsman.transform.position.y,batsman.transform.position.z);
				if(batsmanOnLeftRightMovement==false){
					batsman.animation.CrossFade("bt6Forward");
					batsmanOnLeftRightMovement=true;
				}
			}else if(rightArrowKeyDown==true){
				batsman.transform.position=new Vector3(batsman.transform.position.x+0.3f*Time.deltaTime,batsman.transform.position.y,batsman.transform.position.z);
				if(batsmanOnLeftRightMovement==false){
					batsman.animation.CrossFade("bt6Backward");
					batsmanOnLeftRightMovement=true;
				}
			}else{
				if(batsmanOnLeftRightMovement==true){
					batsmanOnLeftRightMovement=false;
					batsman.animation.CrossFade("bt6Idle");
				}
			}
		}else if(batsmanCanMoveLeftRight==false){
			// If movement is switched off mid-step, the batsman drops back to idle once.
			if(batsmanOnLeftRightMovement==true){
				batsmanOnLeftRightMovement=false;
				batsman.animation.CrossFade("bt6Idle");
			}
		}
		
		
		/*****  PLAY THE SHOT  ********/
		/*****************************/
		if(Input.GetKeyDown(KeyCode.S)==true && canMakeShot==true && batsmanTriggeredShot==false)
		{
			// A shot needs the window open and no shot already chosen. Arrow combinations are
			// tested first, then single keys, and several branches split on ballSpotLength. With
			// right plus up, a length of 14 gives legGlance, 17 gives sweep and 10 gives hookShot.
			// No arrow key gives defense. Holding shift at this moment marks a power shot.
			print("ballSpotLength : "+ballSpotLength);
			
			batsmanTriggeredShot=true;
			powerShot=shiftKeyDown;
			
			if(leftArrowKeyDown==true && upArrowKeyDown==true){
				if(ballSpotLength >= 14.0f){
					batsmanAnimation="bt6ReverseSweep";
					shotPlayed="reverseSweep";					
				}else{
					batsmanAnimation="bt6LateCut";
					shotPlayed="lateCut";
				}				
			}else if(leftArrowKeyDown==true && downArrowKeyDown==true){
				if(ballSpotLength >= 14.5f){
					batsmanAnimation="bt6CoverDrive";
					shotPlayed="coverDrive";
				}else{
					batsmanAnimation="bt6OffDrive";
					shotPlayed="offDrive";
				}
			}else if(rightArrowKeyDown==true && upArrowKeyDown==true){
				if(ballSpotLength >= 12){
					if(ballSpotLength >= 16.0f){
						batsmanAnimation="bt6Sweep";					
						shotPlayed="sweep";					
					}else{
						batsmanAnimation="bt6LegGlance";
						shotPlayed="legGlance";
					}
				}else{
					batsmanAnimation="bt6HookShot";
					shotPlayed="hookShot";
				}
			}else if(rightArrowKeyDown==true && downArrowKeyDown==true){
				batsmanAnimation="bt6OnDrive";
				shotPlayed="onDrive";
			}else if(downArrowKeyDown==true){
				batsmanAnimation="bt6StraightDrive";
				shotPlayed="straightDrive";
			}else if(upArrowKeyDown==true){
				batsmanAnimation="bt6Defense";
				shotPlayed="defense";
			}else if(rightArrowKeyDown==true){
				if(ballSpotLength >= 13f){
					batsmanAnimation="bt6LegGlance";
					shotPlayed="legGlance";
				}else{
					batsmanAnimation="bt6PullShot";
					shotPlayed="pullShot";
				}
			}else if(leftArrowKeyDown==true){
				if(ballSpotLength >= 11.0f){
					batsmanAnimation="bt6SquareDrive";
					shotPlayed="squareDrive";
				}else{
					batsmanAnimation="bt6SquareCut";
					shotPlayed="squareCut";
				}
			}else{
				batsmanAnimation="bt6Defense";
				shotPlayed="defense";
			}
			
			// The ball needs OptimalShotLength/horizontalSpeed seconds to reach the ideal contact
			// point, and the bat needs OptimalShotFrame/25 seconds of animation to get there. The
			// animation therefore starts at the difference: a cover drive gives 17.6/22 = 0.8 s
			// minus 6/25 = 0.24 s, starting 0.56 s after release. A missing key converts to 0.
			optimalShotTime=System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotLength"])/horizontalSpeed;
			batReachingTimeForOptimalShotLength=System.Convert.ToSingle(optimalShotTable[shotPlayed+"OptimalShotFrame"])/animationFPS;
			optimalShotActivationTime=optimalShotTime-batReachingTimeForOptimalShotLength;
		}
		
		
		/*****  BATSMAN PLAYS THE BALL - when its late  ********/
		/*****************************/
		if(ball.transform.position.z> shotActivationMaxLimit.transform.position.z)
		{
			// Once the ball passes the far activation limit with no shot chosen, the batsman
			// leaves it. The spot marker is hidden whether or not a shot was chosen.
			if(action==3)
			{
				bowlingSpotScript.HideBowlingSpot();
				
				if(batsmanTriggeredShot==false)
				{
					batsmanTriggeredShot=true;
					batsmanAnimation="bt6Leave";
					shotPlayed="leave";
				}
			}
		}
	}

	/// <summary>
	/// Starts the chosen shot's animation once, when the time since release exceeds
	/// optimalShotActivationTime. The standing pose is queued after it.
	/// </summary>
	public void ExecuteTheShot () 
	{
		if(batsmanTriggeredShot == true)
		{
			if(Time.time > ballReleasedTime+optimalShotActivationTime)
			{
				if(!batsmanMadeShot)
				{
					batsmanMadeShot = true;
					batsman.animation.Play(batsmanAnimation);
					batsman.animation.PlayQueued("bt6Standing",QueueMode.CompleteOthers);
				}							
			}
		}
	}

	/// <summary>
	/// Sets the direction after a hit from the shot played. Straight drive and defense head near
	/// 270, along -z, and the other shots spread around the circle. Random.Range on integers
	/// excludes its upper bound, so 270 plus Random.Range(-15, 15) gives 255 to 284. Shots with no
	/// branch here, such as leave, keep the bowling direction.
	/// </summary>
	public void FindBallMovementDetails () 
	{		
		if(shotPlayed== "hookShot")
		{
			bowlingAngle=20+Random.Range(-20, 20);
		}
		else if(shotPlayed=="legGlance" || shotPlayed=="sweep")
		{
			bowlingAngle=55+Random.Range(-15, 15);
		}
		else if(shotPlayed=="lateCut" || shotPlayed=="reverseSweep")
		{
			bowlingAngle=120+Random.Range(-15, 15);
		}
		else if(shotPlayed== "squareCut")
		{
			bowlingAngle=150+Random.Range(-15, 15);
		}
		else if(shotPlayed== "squareDrive")
		{
			bowlingAngle=180+Random.Range(-15, 15);
		}
		else if(shotPlayed== "coverDrive")
		{
			bowlingAngle=210+Random.Range(-15, 15);
		}
		else if(shotPlayed== "offDrive")
		{
			bowlingAngle=240+Random.Range(-15, 15);
		}
		else if(shotPlayed== "straightDrive" || shotPlayed== "defense")
		{
			bowlingAngle=270+Random.Range(-15, 15);
			
		}
		else if(shotPlayed== "pullShot")
		{
			bowlingAngle=341+Random.Range(-19, 19);
		}
		else if(shotPlayed== "onDrive")
		{
			bowlingAngle=303+Random.Range(-19, 19);
		}
	}

	/// <summary>
	/// Moves the bowler at bowlerRunningSpeed along the direction from the start marker to the
	/// release marker. That direction comes from the two markers rather than from the bowler's
	/// position, so the bowler travels parallel to the line between them.
	/// </summary>
	public void BowlerRunup () 
	{
		// find the angle between the bowler position and the ball release position		
		Vector3 direction=bowlerInitPointGO.transform.InverseTransformPoint(bowlerBallReleasePointGO.transform.position);
		float angle=90-Mathf.Atan2(direction.x,direction.z)*RAD2DEG;
		
		float xVelocity=Mathf.Cos(angle*DEG2RAD)*bowlerRunningSpeed*Time.deltaTime;
		float zVelocity=Mathf.Sin(angle*DEG2RAD)*bowlerRunningSpeed*Time.deltaTime;

		bowler.transform.position=new Vector3(bowler.transform.position.x+xVelocity,bowler.transform.position.y,bowler.transform.position.z);
		bowler.transform.position=new Vector3(bowler.transform.position.x,bowler.transform.position.y,bowler.transform.position.z+zVelocity);

		// After batsmanLeftRightMovementDuring seconds of run-up, the batsman's sideways movement
		// ends and the bowling spot is frozen.
		if(Time.time>bowlingStartingTime+batsmanLeftRightMovementDuring)
		{
			if(batsmanCanMoveLeftRight==true)
			{
				batsmanCanMoveLeftRight=false;
				bowlingSpotScript.FreezeBowlingSpot();
			}						
		}
		
		float distanceToBallRelease=(bowler.transform.position-bowlerBallReleasePointGO.transform.position).magnitude;
		// The ball is released within 0.33 units of the release point. At 5 units per second and
		// 60 frames per second a step is about 0.08, well inside that 0.66-wide window. On release
		// the ball is aimed, timestamped for shot timing, and shown in place of the ball in the
		// bowler's hand.
		if(distanceToBallRelease<0.33f)
		{
			FindBowlingParameters();
			ballReleasedTime=Time.time;
			ball.renderer.enabled=true; 
			bowlerBall.renderer.enabled=false;
			action=3;		
		}
	}

	/// <summary>
	/// Keeps the bowler moving toward the final stay point after release. He stops once
	/// bowlerRunupTime seconds have passed since the run-up began, and ResetTheAll restores his
	/// speed.
	/// </summary>
	public void BowlerPostBowlingAction () 
	{
		// find the angle between the bowler position and the final stay position		
		Vector3 direction=bowlerBallReleasePointGO.transform.InverseTransformPoint(bowlerFinalStayPointGO.transform.position);
		float angle=90-Mathf.Atan2(direction.x,direction.z)*RAD2DEG;
		
		float xVelocity=Mathf.Cos(angle*DEG2RAD)*bowlerRunningSpeed*Time.deltaTime;
		float zVelocity=Mathf.Sin(angle*DEG2RAD)*bowlerRunningSpeed*Time.deltaTime;

		bowler.transform.position=new Vector3(bowler.transform.position.x+xVelocity,bowler.transform.position.y,bowler.transform.position.z);
		bowler.transform.position=new Vector3(bowler.transform.position.x,bowler.transform.position.y,bowler.transform.position.z+zVelocity);

		if(bowlingStartingTime+bowlerRunupTime < Time.time)
		{
			bowlerRunningSpeed=0;
		}
	}

	/// <summary>
	/// Tweens the main camera to the closer pitch position over 4 seconds with sine easing, as the
	/// run-up begins.
	/// </summary>
	public void ZoomCameraToPitch () 
	{
		GameObject cameraOBJ=mainCamera.gameObject;

		Hashtable zoomInParameters=new Hashtable();
		zoomInParameters.Add("position",mainCameraZoomInPosition);
		zoomInParameters.Add("time",4);
		zoomInParameters.Add("easetype","easeInOutSine");
		iTween.MoveTo(cameraOBJ,zoomInParameters);
	}

	/// <summary>
	/// Tweens the main camera to the zoomed-out position over 3 seconds. Callers run InitCamera
	/// first, so the tween starts from the pitch position.
	/// </summary>
	public void ZoomCameraToBowler () 
	{
		GameObject cameraOBJ=mainCamera.gameObject;

		Hashtable zoomOutParameters=new Hashtable();
		zoomOutParameters.Add("position",mainCameraZoomOutPosition);
		zoomOutParameters.Add("time",3);
		zoomOutParameters.Add("easetype","easeInOutSine");
		iTween.MoveTo(cameraOBJ,zoomOutParameters);
	}
	
	public void InitCamera () 
	{
		mainCamera.transform.position=mainCameraPitchPosition;
		mainCamera.transform.eulerAngles=mainCameraInitRotation;
	}

	/// <summary>
	/// Phase 0: after batsmanWaitSeconds the batsman and keeper get ready and the phase moves to 1.
	/// Both waits count from currentBallStartTime, so the run-up starts 4 s after the reset, 2 s
	/// after this step.
	/// </summary>
	public void BatsmanWaiting () 
	{
		if(Time.time > currentBallStartTime+batsmanWaitSeconds)
		{
			batsman.animation.CrossFade("bt6PreIdle");
			batsman.animation.PlayQueued("bt6Idle",QueueMode.CompleteOthers);
			
			wicketKeeper.animation.Play("getReady");
			
			action=1;
		}
	}

	/// <summary>
	/// Phase 1: starts the run-up, the zoom and a new bowling spot, and opens the batsman's
	/// sideways movement window.
	/// </summary>
	public void BowlerWaiting () 
	{
		if(Time.time > currentBallStartTime+bowlerWaitSeconds)
		{
			bowlingStartingTime=Time.time;

			bowler.animation.CrossFade("BowlerRunup");
			ZoomCameraToPitch();
			FindNewBowlingSpot();
			
			batsmanCanMoveLeftRight=true;
			
			action=2;
		}
	}

	/// <summary>
	/// Switches to the follow view once the ball passes the out-of-pitch marker or has been hit,
	/// unless it was bowled. For one second the camera rises 3 and advances 37 units per second
	/// while its field of view widens 52 degrees per second, from 8 to about 60. LookAt keeps the
	/// ball centred during this time. After that a side camera takes over and the main camera is
	/// disabled.
	/// </summary>
	public void LookForMainCameraTopDownView () 
	{
		// decide to look fot main camera's top down view
		if(ball.transform.position.z>outOfPitch.transform.position.z || ballStatus== "shotSuccess")
		{
			if(mainCameraOnTopDownView==false)
			{
				if(ballStatus!="bowled")
				{
					mainCameraOnTopDownView=true;
					topDownViewStartTime=Time.time;
				}
			}
		}
		
		if(mainCameraOnTopDownView==true)
		{
			if(Time.time < topDownViewStartTime+topDownViewZoomingSecs)
			{
				mainCamera.transform.position=new Vector3(mainCamera.transform.position.x,mainCamera.transform.position.y+3*Time.deltaTime,mainCamera.transform.position.z);
				mainCamera.transform.position=new Vector3(mainCamera.transform.position.x,mainCamera.transform.position.y,mainCamera.transform.position.z+37*Time.deltaTime);
				
				mainCamera.transform.eulerAngles=new Vector3(mainCamera.transform.eulerAngles.x+17*Time.deltaTime,mainCamera.transform.eulerAngles.y,mainCamera.transform.eulerAngles.z);
				
				mainCamera.fieldOfView=mainCamera.fieldOfView+(52*Time.deltaTime);
				mainCamera.transform.LookAt(ball.transform);
			}else{
				// A bowlingAngle from 90 to 270 has a non-positive cosine, so the ball travels
				// toward -x and the right-side camera is used. Its field of view narrows with
				// distance: at 40 units it is 50+(30-40)/2 = 45. Outside 25 to 90 units it keeps
				// its last value.
				if(bowlingAngle >=90 && bowlingAngle <= 270)
				{
					rightSideCamera.enabled=true;
					
					float distToRightSideCam=(ball.transform.position-rightSideCamera.transform.position).magnitude;
					if(distToRightSideCam > 25 && distToRightSideCam < 90)
					{
						rightSideCamera.fieldOfView=50+(30-distToRightSideCam)/2;
					}
				}else{
					leftSideCamera.enabled=true;				
					
					float distToLeftSideCam=(ball.transform.position-leftSideCamera.transform.position).magnitude;
					if(distToLeftSideCam > 25 && distToLeftSideCam < 90)
					{
						leftSideCamera.fieldOfView=50+(30-distToLeftSideCam)/2;
					}									
					
				}
				mainCamera.enabled=false;				
				
			}
			
		}
	}

	/// <summary>
	/// Ends the ball when its horizontal distance from the ground centre, ignoring height, exceeds
	/// 68.5. For example, a ball 50 units along x and 47 along z is about 68.6 away and triggers a
	/// reset.
	/// </summary>
	public void ScanForBoundaryOrSix () 
	{
		// step 1 - find the distance btw the ball and the center of the ground (z  axis - vertical axis)
		
		// step 1
		float distToBallFromCenterXAxis=(ball.transform.position.x-groundCenterPoint.transform.position.x);
		float distToBallFromCenterZAxis=(ball.transform.position.z-groundCenterPoint.transform.position.z);
		
		float combinedDistToBallFromPitchCenter=Mathf.Sqrt(distToBallFromCenterXAxis*distToBallFromCenterXAxis+distToBallFromCenterZAxis*distToBallFromCenterZAxis);
		
		if(combinedDistToBallFromPitchCenter>68.5f)
		{
			print("over the boundary line ...");
			
			ResetTheAll();
		}
	}

	/// <summary>
	/// Input and the shadow update run in every phase. Phase 3 is the bowled ball with shot
	/// handling, and phase 4 is the ball after a bat hit.
	/// </summary>
	public void Update ()
	{
		GetUserInputs();
		UpdateBallShadow();
		
		switch(action)
		{
		case 0:
			BatsmanWaiting();
			break;
		case 1:
			BowlerWaiting();
			break;
		case 2:
			BowlerRunup();
			break;
		case 3:
			BowlerPostBowlingAction();
			BowlingBallMovement();
			FindBatsmanCanMakeShot();	
			ExecuteTheShot();
			LookForMainCameraTopDownView();
			ScanForBoundaryOrSix();
			break;		
		case 4:
			BattingBallMovement();
			
			LookForMainCameraTopDownView();
			ScanForBoundaryOrSix();
			break;
		}
	}

	/// <summary>
	/// Reacts to triggers entering this component's collider. A hit on the bat collider resets the
	/// bounce count, sets the direction from the shot played and begins phase 4. A hit on the stump
	/// collider marks the ball bowled, which keeps the follow camera from starting.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		print("Ball Collider :: "+other.gameObject.name);
		if(other.gameObject.name == "BatCollider")
		{
			bowlingSpotScript.HideBowlingSpot();
			
			ballNoOfBounce=0;
			
			ballStatus="shotSuccess";

			FindBallMovementDetails();
			action=4;
			
		}else if(other.gameObject.name == "Stump1Collider")
		{
			ballStatus="bowled";
			
			float xAxisThresholdOffStumpLine=0.06f;
			float xAxisThresholdLegStumpLine=0.06f;
			float xAxisThresholdMiddleStumpLine=0.03f;
			// Chooses the stump animation from the ball's x. Below -0.06 plays off stump, above
			// 0.06 leg stump, and within 0.03 of zero middle stump; anything from 0.03 to 0.06 on
			// either side plays allThreeStumps. The first three names are prefixed by the bowler
			// type, for example fastOffStump.
			if(ball.transform.position.x < -xAxisThresholdOffStumpLine)
			{
				print("OFF STUMP BOWLED");
				stump1.animation.Play(currentBowlerType+"OffStump");
				
			}else if(ball.transform.position.x > xAxisThresholdLegStumpLine)
			{
				print("LEG STUMP BOWLED");
				stump1.animation.Play(currentBowlerType+"LegStump");				
				
			}else if(Mathf.Abs(ball.transform.position.x) < xAxisThresholdMiddleStumpLine)
			{
				print("MIDDLE STUMP BOWLED");
				stump1.animation.Play(currentBowlerType+"MidStump");				
				
			}else{
				print("IN-BETWEEN STUMPS - BOWLED");
				stump1.animation.Play("allThreeStumps");				
				
			}
		}
	}
	/// <summary>
	/// Fills the optimal-shot table, and it must run once before any shot is chosen. Hashtable.Add
	/// throws on a key that already exists, so a second run would fail. Lengths are distances in
	/// the units horizontalSpeed moves through, and frames count at animationFPS.
	/// </summary>
	public void Main ()
	{
		optimalShotTable.Add("squareDriveOptimalShotLength",17.5f);
		optimalShotTable.Add("squareDriveOptimalShotFrame",7);
		
		optimalShotTable.Add("lateCutOptimalShotLength",17.5f);
		optimalShotTable.Add("lateCutOptimalShotFrame",8);
		
		optimalShotTable.Add("squareCutOptimalShotLength",17.7f);
		optimalShotTable.Add("squareCutOptimalShotFrame",8);
		
		optimalShotTable.Add("straightDriveOptimalShotLength",17.3f);
		optimalShotTable.Add("straightDriveOptimalShotFrame",3);
		
		optimalShotTable.Add("reverseSweepOptimalShotLength",16.2f);
		optimalShotTable.Add("reverseSweepOptimalShotFrame",8);
		
		optimalShotTable.Add("coverDriveOptimalShotLength",17.6f);
		optimalShotTable.Add("coverDriveOptimalShotFrame",6);
		
		optimalShotTable.Add("defenseOptimalShotLength",16.8f);
		optimalShotTable.Add("defenseOptimalShotFrame",7);
		
		optimalShotTable.Add("hookShotOptimalShotLength",17.5f);
		optimalShotTable.Add("hookShotOptimalShotFrame",7);
		
		optimalShotTable.Add("legGlanceOptimalShotLength",17.5f);
		optimalShotTable.Add("legGlanceOptimalShotFrame",6);
		
		optimalShotTable.Add("offDriveOptimalShotLength",17.2f);
		optimalShotTable.Add("offDriveOptimalShotFrame",6);
		
		optimalShotTable.Add("onDriveOptimalShotLength",17.2f);
		optimalShotTable.Add("onDriveOptimalShotFrame",6);
		
		optimalShotTable.Add("pullShotOptimalShotLength",16.8f);
		optimalShotTable.Add("pullShotOptimalShotFrame",8);
		
		optimalShotTable.Add("sweepOptimalShotLength",16.2f);
		optimalShotTable.Add("sweepOptimalShotFrame",6);
	}
}
