/*
 * Runs one cricket delivery as a frame-driven state machine: Update switches on the integer
 * action, which goes from batsman waiting (0) to bowler waiting (1), bowler run-up (2), ball
 * travelling to the batsman (3) and ball travelling off the bat (4). Awake finds the scene objects
 * by name, and every method shares them through fields. BallMovement serves both ball phases: it
 * steps the ball along bowlingAngle in x/z and takes its height from the sine of a projectile
 * angle that sweeps 180–360 degrees on each bounce. Keyboard input can jump between phases, pick a
 * shot or reset, and trigger hits on the bat or stump either start the batting phase or play a
 * stump animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class r : MonoBehaviour 
{
	/// <summary>
	/// Angles are kept in degrees in the fields, and these factors convert them for Mathf trig and
	/// back from Mathf.Atan2.
	/// </summary>
	private float DEG2RAD = Mathf.PI/180;
	private float RAD2DEG = 180 / Mathf.PI;
	
	private GameObject ball;
	private GameObject ballShadowGO;
	private GameObject ballOriginGO;
	//ball animate
	private Vector3 ballInitPosition;
	/// <summary>
	/// BallMovement adds this to the height, so at the end of each arc (angle 360, sine 0) the
	/// ball's centre sits one radius above y = 0.
	/// </summary>
	private float ballRadius = 0.05f;
	private int ballNoOfBounce;
	/// <summary>
	/// At 270 the sine is -1 and the ball is at its peak (2.3 + 0.05 = 2.35). It descends until
	/// 360, and each bounce resets it to 180 so the next arc rises through 270 and falls back to
	/// 360.
	/// </summary>
	private float ballProjectileAngle = 270;
	/// <summary>
	/// Rate in degrees per second at which the arc advances. FindBowlingParameters sets it, each
	/// bounce raises it, and after the fourth bat-phase bounce it is zeroed.
	/// </summary>
	private float ballProjectileAnglePerSecond;
	private float ballProjectileHeight = 2.3f;
	/// <summary>
	/// Ground speed along bowlingAngle. It is unchanged while bowling but cut on each bounce after
	/// the bat, and ResetTheAll restores it to 22.
	/// </summary>
	private float horizontalSpeed = 22;
	/// <summary>
	/// Heading in the x-z plane, in degrees: cos gives the x share and sin the z share, so 90 means
	/// straight along +z.
	/// </summary>
	private float bowlingAngle;
	/// <summary>
	/// Set to "bowled" by the stump trigger, which stops the top-down camera move from starting.
	/// </summary>
	private string ballStatus = "";
	
	//batsman
	private GameObject batsman;
	private GameObject batCollider;
	private GameObject RHBatsmanMaxBowlLimitGO;
	private GameObject RHBatsmanMinBowlLimitGO;
	private Vector3 batsmanInitPosition;
	private string shotPlayed = "";
	private GameObject shotActivationMinLimit;
	private GameObject shotActivationMaxLimit;
	private GameObject batsmanMovementLimit;
	/// <summary>
	/// True once the ball has entered the shot window. It is only cleared by ResetTheAll.
	/// </summary>
	private bool canMakeShot = false;
	/// <summary>
	/// Allows one stroke (or automatic leave) per delivery.
	/// </summary>
	private bool batsmanMadeShot = false;
	/// <summary>
	/// Opened when the run-up starts and closed once the bowler passes BatsmanMovementLimit.
	/// </summary>
	private bool batsmanCanMoveLeftRight = false;
	/// <summary>
	/// Tracks whether a step animation is playing, so the cross-fade starts once per movement
	/// rather than every frame.
	/// </summary>
	private bool batsmanOnLeftRightMovement = false;
	private int animationFPS = 25;
	private float optimalShotLength = 17.5f;
	private int optimalShotFrame = 10;
	
	//bowler
	private GameObject bowler;
	private GameObject bowlingSpotGO;
	private GameObject bowlerInitPointGO;
	private GameObject bowlerBallReleasePointGO;
	private GameObject bowlerFinalStayPointGO;
	private float bowlerRunningSpeed = 5;
	/// <summary>
	/// Prefix for stump animation names, e.g. "fast" + "OffStump".
	/// </summary>
	private string currentBowlerType = "fast";
	private float bowlingStartingTime;
	/// <summary>
	/// Seconds after bowlingStartingTime at which BowlerPostBowlingAction halts the bowler.
	/// </summary>
	private float bowlerRunupTime = 4.84f;

	/// <summary>
	/// Phase selector read by Update: 0 batsman wait, 1 bowler wait, 2 run-up, 3 ball bowled, 4
	/// ball hit.
	/// </summary>
	private int action = 0;
	
	private Camera mainCamera;
	/// <summary>
	/// The camera snaps to the pitch position first, then tweens to the wide position, and later to
	/// the medium one when the run-up begins.
	/// </summary>
	private Vector3 mainCameraZoomOutPosition = new Vector3(0,6.8f,-60); //Wide
	private Vector3 mainCameraZoomInPosition = new Vector3(0,6.8f,-45); //Medium
	private Vector3 mainCameraPitchPosition = new Vector3(0,10,-60); //close
	private GameObject stump1;
	private GameObject stump2;
	/// <summary>
	/// Both wait timers count from this time, so the bowler starts 4 s after a reset, 2 s after the
	/// batsman.
	/// </summary>
	private float currentBallStartTime;
	private float batsmanWaitSeconds = 2.0f;
	private float bowlerWaitSeconds = 4.0f;
	
	//rest main camera view
	private GameObject outOfPitch;
	/// <summary>
	/// Starts the one-second camera climb once the ball passes OutOfPitch.
	/// </summary>
	private bool mainCameraOnTopDownView = false;
	private float topDownViewStartTime;
	private float topDownViewZoomingSecs = 1;

	//Keys
	private bool upArrowKeyDown = false;
	private bool downArrowKeyDown = false;
	private bool leftArrowKeyDown = false;
	private bool rightArrowKeyDown = false;

	/// <summary>
	/// Everything is found by name, so renaming a scene object breaks that lookup. ballInitPosition
	/// and batsmanInitPosition are read here, before anything moves, so that ResetTheAll can
	/// restore them.
	/// </summary>
	public virtual void Awake ()
	{
		ball = GameObject.Find("Ball");
		ballShadowGO = GameObject.Find("BallShadow");
		ballOriginGO = GameObject.Find("BallOrigin");
		
		bowlingSpotGO = GameObject.Find("BowlingSpot");
		batCollider = GameObject.Find("BatCollider");
		batsman = GameObject.Find("Batsman");
		RHBatsmanMaxBowlLimitGO = GameObject.Find("RHBatsmanMaxBowlLimit");
		RHBatsmanMinBowlLimitGO = GameObject.Find("RHBatsmanMinBowlLimit");
		
		batsmanInitPosition = batsman.transform.position;
		
		shotActivationMinLimit = GameObject.Find("ShotActivationMinLimit");
		shotActivationMaxLimit = GameObject.Find("ShotActivationMaxLimit");
		batsmanMovementLimit = GameObject.Find("BatsmanMovementLimit");
		
		// A leading slash makes Find look only at a root-level object with this name.
		bowler = GameObject.Find("/Bowler");
		bowlerInitPointGO = GameObject.Find("BowlerInitPoint");
		bowlerBallReleasePointGO = GameObject.Find("BowlerBallReleasePoint");
		bowlerFinalStayPointGO = GameObject.Find("BowlerFinalStayPoint");
		
		//stumps
		stump1 = GameObject.Find("Stump1");
		stump2 = GameObject.Find("Stump2");
		
		//rest main camera view
		outOfPitch = GameObject.Find("OutOfPitch");
		
		HideBowlingSpot();
		
		ballInitPosition = ball.transform.position;
		mainCamera = Camera.main;
		
		// Starts the batsman's wait timer for the first delivery.
		currentBallStartTime = Time.time;
		
		InitCamera();
		// InitCamera runs first so that the tween always starts from the pitch position.
		ZoomCameraToBowler();
	}
	
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Draws a test button that only prints to the console.
	/// </summary>
	public virtual void OnGUI () {
		if(GUI.Button(new Rect(10,10,160,30), "GUI")) {
			print("GUI ...");
		}
	}
	
	//for reset call
 public virtual void ResetTheAll()
 {
	currentBallStartTime = Time.time;
	action = 0;
	ballNoOfBounce = 0;
	ballProjectileAngle = 270;
	ballProjectileHeight = 2.3f;
	horizontalSpeed = 22;
	bowlerRunningSpeed = 5;
	
	stump1.animation.Play("idleEdit");
	
	ball.transform.position = ballInitPosition;
	batsman.transform.position = batsmanInitPosition;
	bowler.transform.position = bowlerInitPointGO.transform.position;

	batsman.animation.Play("bt3Standing");
	
	ballStatus = "";
	shotPlayed = "";
	
	canMakeShot = false;
	batsmanMadeShot = false;
	batsmanCanMoveLeftRight = false;
	batsmanOnLeftRightMovement = false;
	
	//rest camera
	{
		mainCameraOnTopDownView = false;

		// Undoes the field-of-view and pitch changes made by LookForMainCameraTopDownView.
		mainCamera.fieldOfView = 8;
		Vector3 tempCameraRotation = mainCamera.transform.eulerAngles;
		tempCameraRotation.x = 7.5f;
		mainCamera.transform.eulerAngles = tempCameraRotation;
	   	// The camera is placed again before the zoom so that the tween starts from a known point.
	   	InitCamera();
	   	ZoomCameraToBowler();
	}

	print("***  R E S E T  ***");
 }	
	
 /// <summary>
 /// Places the visible target at a random x and z inside the box spanned by the two limit objects,
 /// keeping the spot's own height.
 /// </summary>
 public virtual void FindBowlingSpot()
 {
	bowlingSpotGO.renderer.enabled = true;
	Vector3 tempbowlingSpotPosition;
	tempbowlingSpotPosition.x = Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.x,RHBatsmanMinBowlLimitGO.transform.position.x);
	tempbowlingSpotPosition.y = bowlingSpotGO.transform.position.y;
	tempbowlingSpotPosition.z = Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.z, RHBatsmanMinBowlLimitGO.transform.position.z);
	
	bowlingSpotGO.transform.position = tempbowlingSpotPosition;
 }
 
 /// <summary>
 /// The window is open only when z lies strictly between the two limits. Nothing here closes it, so
 /// canMakeShot stays true after the ball leaves the window.
 /// </summary>
 public virtual void FindBatsmanCanMakeShot()
 {
   	if(ball.transform.position.z > shotActivationMinLimit.transform.position.z)
	{
	  	if( (ball.transform.position.z < shotActivationMaxLimit.transform.position.z) && !batsmanMadeShot )
		{
			canMakeShot = true;
		}
	}	
 }
 
 /// <summary>
 /// Height is set absolutely from the arc angle, while x and z are added per frame. For example, at
 /// bowlingAngle 90, speed 22 and 50 fps, dx = 0 and dz = 0.44. The angle advances after the move,
 /// so the first frame uses 270, the peak.
 /// </summary>
 public virtual void BallMovement()
 {
	float dx = (Mathf.Cos(bowlingAngle * DEG2RAD) * horizontalSpeed) * Time.deltaTime;
	float dz = (Mathf.Sin(bowlingAngle * DEG2RAD) * horizontalSpeed) * Time.deltaTime;
	float dy = Mathf.Sin(ballProjectileAngle * DEG2RAD) * ballProjectileHeight - ballRadius;
	Vector3 ballPosition = ball.transform.position;
	// transform.position returns a copy, so each axis is edited on a local vector and written
	// back.
	ballPosition.y = -dy;
	ball.transform.position = ballPosition;
	
	ballPosition = ball.transform.position;
	ballPosition.x = ball.transform.position.x + dx;
	ball.transform.position = ballPosition;
	ballPosition = ball.transform.position;
	ballPosition.z = ball.transform.position.z + dz;
	ball.transform.position = ballPosition;
	ballProjectileAngle = ballProjectileAngle + ballProjectileAnglePerSecond * Time.deltaTime;
 }
 
 /// <summary>
 /// Each bounce shortens the arc by making it 10% faster and 40% lower: a height of 2.3 becomes
 /// 1.38, then 0.83. Horizontal speed is untouched while the ball is bowled.
 /// </summary>
 public virtual void BowlingBallMovement()
 {
	BallMovement();
    
	FindBatsmanCanMakeShot();

	if(ballProjectileAngle >= 360 )
	{
		ballNoOfBounce++;
		ballProjectileAngle = 180;
		ballProjectileAnglePerSecond = ballProjectileAnglePerSecond * 1.1f;
		ballProjectileHeight = ballProjectileHeight * .6f;
  	}
 }
 
 /// <summary>
 /// Atan2(x, z) gives the angle from the origin's local +z axis, and 90 minus it converts this to
 /// the cos→x / sin→z heading used by BallMovement.
 /// </summary>
 public virtual void FindBowlingParameters()
 {
	Vector3 bowlingDirectionDistance = ballOriginGO.transform.InverseTransformPoint(bowlingSpotGO.transform.position);
	bowlingAngle = 90 - Mathf.Atan2(bowlingDirectionDistance.x, bowlingDirectionDistance.z) * RAD2DEG;

	float delta = (ballOriginGO.transform.position - bowlingSpotGO.transform.position).magnitude;
	
	// The ball covers delta in delta/speed seconds, and the arc must sweep 90 degrees (270→360) in
	// that time to land on the spot. For example, delta 18 at speed 22 gives 110 deg/s and a 0.82
	// s flight. A delta of 0 makes the rate infinite.
	ballProjectileAnglePerSecond = (90 / delta) * horizontalSpeed;
 }
 
 /// <summary>
 /// Each bounce after the bat cuts ground speed by 20% and halves the height.
 /// </summary>
 public virtual void BattingBallMovement()
 {
	BallMovement();
  	
	if(ballProjectileAngle >= 360 )
	{
		ballNoOfBounce++;
		ballProjectileAngle = 180;
		ballProjectileAnglePerSecond = ballProjectileAnglePerSecond * 1.1f;
		horizontalSpeed = horizontalSpeed * .8f;
		ballProjectileHeight = ballProjectileHeight * .5f;
  	}
	
	// After the fourth bounce the angle has just been reset to 180, where the sine is 0. Freezing
	// the rate therefore keeps the ball at radius height, so it rolls. Speed then shrinks each
	// frame, by a factor of 0.998 at 50 fps.
	if(ballNoOfBounce > 3)
	{
		ballProjectileAnglePerSecond = 0;//slowly ball should stop
		horizontalSpeed = horizontalSpeed * ((100 - (10*Time.deltaTime)) / 100);
	}
 }
 
 public virtual void UpdateBallShadow()
 {
	// Copies the full position, y included. Update calls this before the ball moves, so the shadow
	// shows the previous frame's spot.
	ballShadowGO.transform.position = ball.transform.position;
 }
 
 public virtual void GetUserInputs()
 {
  	// Space jumps straight to the run-up from any phase.
  	if(Input.GetKeyDown(KeyCode.Space) == true)
  	{
      	bowlingStartingTime = Time.time;
      	bowler.animation.CrossFade("BowlerRunup");

      	batsman.animation.CrossFade("bt3PreIdle");
      	batsman.animation.PlayQueued("bt3Idle", QueueMode.CompleteOthers);
      	
      	ZoomCameraToPitch();
      	
      	action = 2;
  	}
  	
	// Return releases the ball at once from wherever it is.
	if(Input.GetKeyDown(KeyCode.Return) == true)
	{
		FindBowlingParameters();
		action = 3;
	}
	
  	if(Input.GetKeyDown(KeyCode.Q) == true)
  	{
      	ResetTheAll();
  	}
  	
	if(Input.GetKeyDown(KeyCode.UpArrow) == true)
	{
		upArrowKeyDown = true;
	}
	if(Input.GetKeyDown(KeyCode.DownArrow) == true)
	{
		downArrowKeyDown = true;
	}
	if(Input.GetKeyDown(KeyCode.LeftArrow) == true)
	{
		leftArrowKeyDown = true;
	}
	if(Input.GetKeyDown(KeyCode.RightArrow) == true)
	{
		rightArrowKeyDown = true;
	}
	
    if(Input.GetKeyUp(KeyCode.UpArrow) == true)
    {
        	 upArrowKeyDown = false;
    }
    if(Input.GetKeyUp(KeyCode.DownArrow) == true)
    {
        	 downArrowKeyDown = false;
    }
    if(Input.GetKeyUp(KeyCode.LeftArrow) == true)
    {
        	 leftArrowKeyDown = false;
    }
    if(Input.GetKeyUp(KeyCode.RightArrow) == true)
    {
       	 rightArrowKeyDown = false;
    }
    
    
    // Left takes priority over right. The batsman moves 0.5 units per second along x.
    if(batsmanCanMoveLeftRight == true)
    {
	    if(leftArrowKeyDown == true)
	    {
	    	Vector3 batsmanPosition = batsman.transform.position;
	    	batsmanPosition.x = batsman.transform.position.x - .5f * Time.deltaTime;
	    	batsman.transform.position = batsmanPosition;
	    	
	    	if(!batsmanOnLeftRightMovement)
	    	{
	    		batsman.animation.CrossFade("bt3Forward");
	    		batsmanOnLeftRightMovement = true;
	    	}
	    }
	    else if(rightArrowKeyDown == true)
	    {
	    	Vector3 batsmanPosition = batsman.transform.position;
	    	batsmanPosition.x = batsman.transform.position.x + .5f * Time.deltaTime;
	    	batsman.transform.position = batsmanPosition;
	    	
	    	if(!batsmanOnLeftRightMovement)
	    	{
	    		batsman.animation.CrossFade("bt3Backward");
	    		batsmanOnLeftRightMovement = true;
	    	}
	    }
	    else
	    {
	    	if(batsmanOnLeftRightMovement == true)
	    	{
		    	batsmanOnLeftRightMovement = false;
	    		batsman.animation.CrossFade("bt3Idle");
	    	}
	    }
	}
	else
	{
	    // Movement was disabled mid-step, so the batsman goes back to idle.
	    if(!batsmanCanMoveLeftRight && batsmanOnLeftRightMovement == true)
	    {
	    	batsmanOnLeftRightMovement = false;
	    	batsman.animation.CrossFade("bt3Idle");
	    }
	}
	    
	    
  	// Diagonal pairs are checked before single keys, so left+up gives a reverse sweep rather than
  	// a square drive. If left and right are both held, left wins. With no arrow held the stroke is
  	// a defense.
  	if(Input.GetKeyDown(KeyCode.S) == true && canMakeShot == true && !batsmanMadeShot)
  	{

  		batsmanMadeShot = true;
  		
	    if(leftArrowKeyDown == true && upArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3ReverseSweep");
	      	shotPlayed = "reverseSweep";	//Left up
	    }
	    else if(leftArrowKeyDown == true && downArrowKeyDown == true)
	    {
	    	batsman.animation.Play("bt3OffDrive");
	    	shotPlayed = "offDrive";	//Left down
	    }
	    else if(rightArrowKeyDown == true && upArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3HookShot");
	      	shotPlayed = "hookShot";
	    }
	    else if(rightArrowKeyDown == true && downArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3OnDrive");
	      	shotPlayed = "onDrive";	//Right Down 
	    }
	    else if(downArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3StraightDrive");
	      	shotPlayed = "straightDrive";	//Down 
	    }
	    else if(upArrowKeyDown == true)
	    {
	    	//defend stroke
	      	batsman.animation.Play("bt3Defense");
	      	shotPlayed = "defense";	//Up 
	    }
	    else if(rightArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3PullShot");	//Right
	      	shotPlayed = "pullShot";
	    }
	    else if(leftArrowKeyDown == true)
	    {
	      	batsman.animation.Play("bt3SquareDrive");	//left 
	      	shotPlayed = "squareDrive";
	    }
	    else
	    {
	      	batsman.animation.Play("bt3Defense");	//Default
	      	shotPlayed = "defense";
	    }
	    
      	// Returns the batsman to standing once the stroke clip finishes.
      	batsman.animation.PlayQueued("bt3Standing", QueueMode.CompleteOthers);
  	}
 
  	// This runs every frame once the ball passes the window during the bowled phase. The
  	// batsmanMadeShot guard makes the automatic leave happen only once.
  	if(ball.transform.position.z > shotActivationMaxLimit.transform.position.z )
  	{
		if(action == 3)
		{
			HideBowlingSpot();
			
			if(!batsmanMadeShot)
			{
				batsmanMadeShot = true;
				
				batsman.animation.Play("bt3Leave");
      			batsman.animation.PlayQueued("bt3Standing", QueueMode.CompleteOthers);
      			shotPlayed = "leave";
      		}

		}
		
	}
 }
 
 /// <summary>
 /// Sets the post-bat heading from the stroke. The int Random.Range excludes its upper bound, so an
 /// offDrive gives 225–254 degrees (-x, -z, back toward the bowler). Unmatched values such as
 /// "leave" keep the current heading.
 /// </summary>
 public virtual void FindBallMovementDetails()
 {
	if(shotPlayed == "hookShot")
	{
		bowlingAngle = 20 + Random.Range(-20, 20);
	}
	else if(shotPlayed == "legGlance" || shotPlayed == "sweep")
	{
		bowlingAngle = 55 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "lateCut")
	{
		bowlingAngle = 120 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "squareCut" || shotPlayed == "reverseSweep")
	{
		bowlingAngle = 150 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "squareDrive")
	{
		bowlingAngle = 180 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "coverDrive")
	{
		bowlingAngle = 210 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "offDrive")
	{
		bowlingAngle = 240 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "straightDrive" || shotPlayed == "defense")
	{
		bowlingAngle = 270 + Random.Range(-15, 15);
	}
	else if(shotPlayed == "pullShot")
	{
		bowlingAngle = 341 + Random.Range(-19, 19);
	}
	else if(shotPlayed == "onDrive")
	{
		bowlingAngle = 303 + Random.Range(-19, 19);
	}
 }
 
 /// <summary>
 /// The heading is recomputed each frame from fixed points, so the bowler runs in a straight line
 /// at bowlerRunningSpeed: 0.1 units per frame at 5 u/s and 50 fps.
 /// </summary>
 public virtual void BowlerRunup()
 {
	/********	BOWLER ANIMATION  ********/
	
	//reach bowler ball release animation coordinate points
	Vector3 bowlerRunupDirectionDistance = bowlerInitPointGO.transform.InverseTransformPoint(bowlerBallReleasePointGO.transform.position);
	float bowlerRunupAngle = 90 - Mathf.Atan2(bowlerRunupDirectionDistance.x, bowlerRunupDirectionDistance.z) * RAD2DEG;
	
	float bowlerdx = (Mathf.Cos(bowlerRunupAngle * DEG2RAD) * bowlerRunningSpeed) * Time.deltaTime;
	float bowlerdz = (Mathf.Sin(bowlerRunupAngle * DEG2RAD) * bowlerRunningSpeed) * Time.deltaTime;

	Vector3 bowlerPosition = bowler.transform.position;
	bowlerPosition.x = bowler.transform.position.x + bowlerdx;
	bowler.transform.position = bowlerPosition;
	bowlerPosition = bowler.transform.position;
	bowlerPosition.z = bowler.transform.position.z + bowlerdz;
	bowler.transform.position = bowlerPosition;
	
    // Locks the batsman's lateral movement once the bowler is past the limit.
    if(bowler.transform.position.z > batsmanMovementLimit.transform.position.z)
    {
		batsmanCanMoveLeftRight = false;
	}
	
	//reach bowler ball release animation coordinate points		it can come anywhere at the path way ...
	float bowlerRunupMoreDelta = (bowler.transform.position - bowlerBallReleasePointGO.transform.position).magnitude;
	// Release happens within 0.33 units of the release point rather than exactly on it, because
	// per-frame steps rarely land on the point.
	if(bowlerRunupMoreDelta < .33f)
	{
		
		FindBowlingParameters();
		action = 3;
	}
 }
 
 /// <summary>
 /// Carries the bowler on from the release-point heading toward the final stay point. It stops by
 /// elapsed time, not distance, and the speed stays 0 until ResetTheAll.
 /// </summary>
 public virtual void BowlerPostBowlingAction()
 {
	//reach bowler final coordinate points
	Vector3 bowlerPostBowlingDirectionDistance = bowlerBallReleasePointGO.transform.InverseTransformPoint(bowlerFinalStayPointGO.transform.position);
	float bowlerPostBowlingAngle = 90 - Mathf.Atan2(bowlerPostBowlingDirectionDistance.x, bowlerPostBowlingDirectionDistance.z) * RAD2DEG;
	
	float bowlerdx = (Mathf.Cos(bowlerPostBowlingAngle * DEG2RAD) * bowlerRunningSpeed) * Time.deltaTime;
	float bowlerdz = (Mathf.Sin(bowlerPostBowlingAngle * DEG2RAD) * bowlerRunningSpeed) * Time.deltaTime;
	
	Vector3 bowlerPosition = bowler.transform.position;
	bowlerPosition.x = bowler.transform.position.x + bowlerdx;
	bowler.transform.position = bowlerPosition;
	bowlerPosition = bowler.transform.position;
	bowlerPosition.z = bowler.transform.position.z + bowlerdz;
	bowler.transform.position = bowlerPosition;
	
	if(Time.time > bowlingStartingTime + bowlerRunupTime)
	{
		bowlerRunningSpeed = 0;
		print("stop bowler animation : "+bowlerdz);
	}
 }
 
  /// <summary>
  /// iTween tweens the camera to the medium position over 4 s.
  /// </summary>
  public virtual void ZoomCameraToPitch()
 {
   	Hashtable newCameraPosition = new Hashtable { {"position", mainCameraZoomInPosition}, {"time", 4}, {"easetype", "easeInOutSine"} }; //easeOutQuad, easeInOutSine
	iTween.MoveTo(mainCamera.gameObject, newCameraPosition);
 }
 
 /// <summary>
 /// Tweens to the wide position over 3 s.
 /// </summary>
 public virtual void ZoomCameraToBowler()
 {
   	Hashtable newCameraPosition = new Hashtable { {"position", mainCameraZoomOutPosition}, {"time", 3}, {"easetype", "easeInOutSine"} }; //easeOutQuad, easeInOutSine
	iTween.MoveTo(mainCamera.gameObject, newCameraPosition);
 }
 
 public virtual void InitCamera()
 {
 	//Should call at Awake and ResetTheAll methods
 	mainCamera.transform.position = mainCameraPitchPosition;
 }
 
 /// <summary>
 /// After 2 s the batsman takes guard and the state moves to the bowler wait.
 /// </summary>
 public virtual void BatsmanWaiting()
 {
	if(Time.time > currentBallStartTime + batsmanWaitSeconds)
	{
        batsman.animation.CrossFade("bt3PreIdle");
        batsman.animation.PlayQueued("bt3Idle", QueueMode.CompleteOthers);
		action = 1;
	}
 }
 
 /// <summary>
 /// After 4 s from the same start time, the run-up begins, a random target is placed and the
 /// batsman may step.
 /// </summary>
 public virtual void BowlerWaiting()
{
	if(Time.time > currentBallStartTime + bowlerWaitSeconds)
	{
		bowlingStartingTime = Time.time;
		bowler.animation.CrossFade("BowlerRunup");		
		ZoomCameraToPitch();	
		FindBowlingSpot();
		batsmanCanMoveLeftRight = true;
		action = 2;
	}
 }
 
 /// <summary>
 /// Runs only while action is 3, so a bat hit during the one-second climb stops it partway. Over
 /// the full second the camera rises 3 units, moves forward 37, pitches down 17 degrees, and its
 /// field of view grows by 52 (8 to about 60).
 /// </summary>
 public virtual void LookForMainCameraTopDownView()
 {
	if(ball.transform.position.z > outOfPitch.transform.position.z)
	{
		if(!mainCameraOnTopDownView && ballStatus != "bowled")
		{
			mainCameraOnTopDownView = true;
			topDownViewStartTime = Time.time;
		}
	}
	
	if(mainCameraOnTopDownView == true)
	{
		if(Time.time < topDownViewStartTime + topDownViewZoomingSecs)
		{
			Vector3 cameraPosition = mainCamera.transform.position;
			cameraPosition.y = mainCamera.transform.position.y + 3 * Time.deltaTime;
			mainCamera.transform.position = cameraPosition;
			cameraPosition = mainCamera.transform.position;
			cameraPosition.z = mainCamera.transform.position.z + 37 * Time.deltaTime;
			mainCamera.transform.position = cameraPosition;
		
			Vector3 cameraRotation = mainCamera.transform.eulerAngles;
			cameraRotation.x = mainCamera.transform.eulerAngles.x + 17 * Time.deltaTime;
			mainCamera.transform.eulerAngles = cameraRotation;
		
			mainCamera.fieldOfView = mainCamera.fieldOfView + 52 * Time.deltaTime;
		}
	}
 }
 
 /// <summary>
 /// Input is read first, so a key press changes the phase in the same frame.
 /// </summary>
 public virtual void Update ()
 {
 	GetUserInputs();
 	UpdateBallShadow();

 	if(action == 0)
 	{
 		BatsmanWaiting();
   	}
 	else if(action == 1)
 	{
 		BowlerWaiting();
   	}
   	else if(action == 2)
 	{
 		BowlerRunup();
   	}
    else if(action == 3)	//equal to BowlingStart
	{
		BowlerPostBowlingAction();
		LookForMainCameraTopDownView();
		BowlingBallMovement();
	}
	else if(action == 4)	//equal to BattingStart
	{
		BattingBallMovement();
	}
 }
 
 /// <summary>
 /// Hides the target marker's renderer. The marker object stays in the scene.
 /// </summary>
 public virtual void HideBowlingSpot()	//bowlingSpotGO
 {
 	bowlingSpotGO.renderer.enabled = false;
 }
 
   /// <summary>
   /// Fires on this object's trigger and matches the other object by name. After a bat hit the ball
   /// keeps its current arc angle, height and speed, and only its heading and bounce count change.
   /// </summary>
   public virtual void OnTriggerEnter(Collider other)
   {
        print("Ball Collider :: "+other.gameObject.name); 
       if (other.gameObject.name == "BatCollider")
       {
 		   //Hide the bowling spot ...
 		   HideBowlingSpot();
 		   
 		   ballNoOfBounce = 0;
 		   FindBallMovementDetails();
 		   action = 4;
        }
 	   else if(other.gameObject.name == "Stump1Collider")
 	   {
 	   		ballStatus = "bowled";
 	   		
 	   		float ballPositionX = ball.transform.position.x;
 	   		// x below -0.06 is off stump and above 0.06 is leg stump, |x| < 0.03 is middle stump,
 	   		// and anything else (for example x = 0.045) knocks all three. The action is not
 	   		// changed, so the ball keeps moving.
 	   		if(ballPositionX < -0.06f)
 	   		{
 	   			print("OFF STUMP BOWLED");
 	   	   		stump1.animation.Play(currentBowlerType + "OffStump");
 	   		}
 	   		else if(ballPositionX > 0.06f)
 	   		{
 	   			print("LEG STUMP BOWLED");
 	   	   		stump1.animation.Play(currentBowlerType + "LegStump");
 	   		}
 	   		else if(Mathf.Abs(ballPositionX) < 0.03f)
 	   		{
 	   			print("MIDDLE STUMP BOWLED");
 	   	   		stump1.animation.Play(currentBowlerType + "MidStump");
 	   		}
 	   		else
 	   		{
 	   			print("IN-BETWEEN STUMPS - BOWLED");
 	   	   		stump1.animation.Play("allThreeStumps");
 	   		}
 	   }
  }
}
