/*
 * Sets up and resets a Unity cricket scene from the script on the ball. Awake looks up players,
 * markers, colliders and cameras by scene name and caches them with their starting positions. When
 * shadows are on, it also pairs characters with shadow objects. Start switches off the secondary
 * cameras and colliders, plays an intro commentary clip when a GameModel was found, and calls
 * ResetAll. ResetAll returns umpires, stumps, keeper, bowler, batsman, runner, ball and cameras to
 * their pre-delivery state, and NewInnings loads team uniforms. All methods share the fields
 * below, so Awake must run before any other method dereferences them.
 */
using UnityEngine;

public partial class GroundController : MonoBehaviour
{
	// Scene objects, cameras, settings and the state of the ball, the players and the cameras.
	public bool ballReleased;
	/// <summary>
	/// The five public cameras are assigned in the Inspector. Start and ResetAll both disable the
	/// left, right, preview, umpire and close-up cameras, so none of them stays on from one
	/// delivery to the next.
	/// </summary>
	public Camera closeUpCamera;
	public bool counter;
	public bool fieldRestriction = true;
	/// <summary>
	/// Assigned in Awake, but only after StartAR has run. If several GroundController objects wake,
	/// the last one to run Awake is the one stored.
	/// </summary>
	public static GroundController instance;
	public Camera introCamera;
	public Camera leftSideCamera;
	public Camera previewCamera;
	public Camera rightSideCamera;
	public Camera umpireCamera;
	/// <summary>
	/// Awake sets this to the GameObject the script sits on, so the controller and the ball are one
	/// object; ballTransform caches its transform.
	/// </summary>
	private GameObject ball;
	private GameObject ballCatchingSpot;
	private GameObject ballOriginGO;
	private GameObject ballRayCastReferenceGO;
	private GameObject ballSpotAtCreaseLine;
	private GameObject ballSpotAtStump;
	private GameObject ballTimingFirstBounce;
	private GameObject ballTimingOrigin;
	private GameObject batCollider;
	private GameObject batsman;
	private GameObject batsmanExit;
	private GameObject batsmanSkin;
	private GameObject BCVGO;
	private GameObject boardCollider;
	private GameObject bowler;
	private GameObject bowlerBall;
	private GameObject bowlerSkin;
	private GameObject bowlingSpotGO;
	private GameObject crowdsGO;
	private GameObject exteriorGO;
	private GameObject fastBowler;
	private GameObject fastBowlerBall;
	private GameObject fastBowlerSkin;
	private GameObject fenceGO;
	private GameObject fielder10;
	private GameObject fielder10Ball;
	private GameObject fielder10FastInit;
	private GameObject fielder10Skin;
	private GameObject fielder10SpinInit;
	private GameObject fielderLegSideBallStumping;
	private GameObject fielderOffSideBallStumping;
	private GameObject fielderStraightBallStumping;
	private GameObject fielderToCatchTheBall;
	private GameObject groundCenterPoint;
	private GameObject hideBowlingInterfaceSpot;
	private GameObject introCameraPivot;
	private GameObject leftLowerLegObject;
	private GameObject leftShoeObject;
	private GameObject leftUpperLegObject;
	private GameObject LHBatsmanBackwardLimit;
	private GameObject LHBatsmanForwardLimit;
	private GameObject LHBatsmanInitSpot;
	private GameObject LHBatsmanMaxBowlLimitGO;
	private GameObject LHBatsmanMinBowlLimitGO;
	private GameObject LHBMaxWideLimit;
	private GameObject LHBMinWideLimit;
	private GameObject mainUmpire;
	private GameObject nonSticker;
	private GameObject nonStickerNearCreaseSpot;
	private GameObject nonStickerReachSpot;
	private GameObject NonStriker;
	private GameObject outFieldGO;
	private GameObject outOfPitch;
	private GameObject pitchGO;
	private GameObject RHBatsmanBackwardLimit;
	private GameObject RHBatsmanForwardLimit;
	private GameObject RHBatsmanMaxBowlLimitGO;
	private GameObject RHBatsmanMinBowlLimitGO;
	private GameObject RHBMaxWideLimit;
	private GameObject RHBMinWideLimit;
	private GameObject RHBNonStickerRunningSpot;
	private GameObject RHBStickerRunningSpot;
	private GameObject rightLowerLegObject;
	private GameObject rightShoeObject;
	private GameObject rightUpperLegObject;
	private GameObject runner;
	private GameObject runnerNonStickerRunningSpot;
	private GameObject runnerSkin;
	private GameObject runnerStickerRunningSpot;
	private GameObject shotActivationMaxLimit;
	private GameObject shotActivationMinLimit;
	private GameObject sideUmpire;
	private GameObject sideUmpireCameraSpot;
	private GameObject skyboxGO;
	private GameObject slipFielder2SpotForRHBSpin;
	private GameObject slipFielderSpotForRHBSpin;
	private GameObject spinBowler;
	private GameObject spinBowlerBall;
	private GameObject spinBowlerSkin;
	private GameObject stadiumGO;
	private GameObject sticker;
	private GameObject stickerNearCreaseSpot;
	private GameObject stickerReachSpot;
	private GameObject Striker;
	private GameObject stump1;
	private GameObject stump1Collider;
	private GameObject stump1Crease;
	private GameObject stump1Spot;
	private GameObject stump2;
	private GameObject stump2Collider;
	private GameObject stump2Crease;
	private GameObject stump2Spot;
	private GameObject tutorialGO;
	private GameObject umpireLeftSideSpot;
	private GameObject umpireRightSideSpot;
	private GameObject upperBodyObject;
	private GameObject userBowlingMaxLimit;
	private GameObject userBowlingMinLimit;
	private GameObject wicketKeeper;
	private GameObject wicketKeeperBall;
	private GameObject wicketKeeperLegSideBallStumping;
	private GameObject wicketKeeperOffSideBallStumping;
	private GameObject wicketKeeperSkin;
	private GameObject wicketKeeperStraightBallStumping;
	private Transform ballRayCastReferenceGOTransform;
	private Transform ballTransform;
	private Transform batsmanRefPoint;
	private Camera mainCamera;
	private BowlControlView BCV;
	private BowlingSpot bowlingSpotScript;
	private GameModel interfaceConnector;
	private TutorialModeView tutorialAnimation;
	/// <summary>
	/// Captured in Awake from the ball's scene position. ResetAll moves the ball back here and then
	/// overwrites only x to suit the bowler's hand.
	/// </summary>
	private Vector3 ballInitPosition;
	/// <summary>
	/// Eleven slots, but Awake fills only indices 1 to noOfFielders (1 to 9 by default). Index 0
	/// and any unused slots stay Vector3.zero.
	/// </summary>
	private Vector3[] fielderInitPosition = new Vector3[11];
	/// <summary>
	/// Each fieldRestrictionN array holds one alternative field layout. Awake reads them from
	/// markers named FieldRestrictionN_FielderI for fielder I, using the same indices 1 to
	/// noOfFielders as fielderInitPosition.
	/// </summary>
	private Vector3[] fieldRestriction10FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction1FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction2FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction3FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction4FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction5FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction6FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction7FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction8FielderPosition = new Vector3[11];
	private Vector3[] fieldRestriction9FielderPosition = new Vector3[11];
	private Vector3 LHBatsmanInitPosition;
	private Vector3 mainCameraInitRotation = new Vector3(7.5f, 0, 0);
	private Vector3 mainCameraPitchPosition = new Vector3(0, 10, -60);
	private Vector3 mainCameraZoomInPosition = new Vector3(0, 6.8f, -45);
	private Vector3 mainCameraZoomOutPosition = new Vector3(0, 6.8f, -60);
	private Vector3 mainUmpireInitPosition;
	private Vector3 RHBatsmanInitPosition;
	private Vector3 runnerInitPosition;
	private Vector3 suggestedBowlingSpot;
	private Vector3 wicketKeeperInitPosition4LHBFast;
	private Vector3 wicketKeeperInitPosition4LHBSpin;
	private Vector3 wicketKeeperInitPosition4RHBFast;
	private Vector3 wicketKeeperInitPosition4RHBSpin;
	private UnityScript.Lang.Array activeFielderAction = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array activeFielderNumber = new UnityScript.Lang.Array();
	/// <summary>
	/// Commentary clip names in the same Folder/Name form that Start passes to PlayCommentarySound
	/// for the intro.
	/// </summary>
	private UnityScript.Lang.Array bowledCommentary = new UnityScript.Lang.Array("Bowled/Bowled1", "Bowled/Bowled2", "Bowled/Bowled3");
	private UnityScript.Lang.Array catchCommentary = new UnityScript.Lang.Array("Catch/Catch1", "Catch/Catch2", "Catch/Catch3", "Catch/Catch4", "Catch/Catch5");
	private UnityScript.Lang.Array coverDriveCommentary = new UnityScript.Lang.Array("CoverDrive/CoverDrive1", "CoverDrive/CoverDrive2");
	/// <summary>
	/// fielder, fielderBall, fielderChasePoint and fielderSkin are indexed from 1 to match the
	/// scene names Fielder1, Fielder2 and so on. fielderSkin also holds Fielder10's skin at index
	/// 10.
	/// </summary>
	private UnityScript.Lang.Array fielder = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderAngle = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderBall = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderBallDiffInAngle = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderChasePoint = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderDistance = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fielderSkin = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array fourCommentary = new UnityScript.Lang.Array("Four/Four1", "Four/Four2");
	private System.Collections.Hashtable optimalShotTable = new System.Collections.Hashtable();
	private UnityScript.Lang.Array ShadowRefArray = new UnityScript.Lang.Array();
	/// <summary>
	/// Filled in Awake in step with ShadowRefArray: entry k of one pairs with entry k of the other,
	/// so both must be pushed in the same order.
	/// </summary>
	private UnityScript.Lang.Array ShadowsArray = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array squareCommentary = new UnityScript.Lang.Array("Square/Square1", "Square/Square2");
	private bool applyBallFriction;
	private bool ballBoundaryReflection;
	private bool ballOnboundaryLine;
	private bool ballOverTheFence;
	private bool batsmanCanMoveLeftRight;
	private bool batsmanMadeShot;
	private bool batsmanOnLeftRightMovement;
	private bool batsmanTriggeredShot;
	private bool cameraToKeeper;
	private bool canActivateBowler;
	private bool canMakeShot;
	private bool canTakeRun;
	private bool computerBatsmanNewRunAttempt;
	private bool downArrowKeyDown;
	private bool freeHit;
	private bool hattrickBall;
	private bool hideBowlingInterface;
	private bool isBatsmanEntry;
	private bool isBatsmanExit;
	private bool isIntro;
	private bool isIphone3G = false;
	private bool isRunOut;
	private bool LBW;
	private bool lbwAppeal;
	private bool leftArrowKeyDown;
	private bool mainCameraOnTopDownView;
	private bool moveCamera;
	private bool noBall;
	private bool pauseTheBall;
	/// <summary>
	/// When true, ResetAll starts at ACTIONS.kStageToBall with the main camera off. When false, it
	/// goes straight to ACTIONS.kStageOnly and sets up the cameras itself.
	/// </summary>
	private bool playIntro = true;
	private bool playShotCommentary;
	private bool powerKeyDown;
	private bool powerShot;
	private bool rightArrowKeyDown;
	private bool runOut;
	/// <summary>
	/// Awake reads this once to decide whether the shadow pairs are built and the ShadowHolder
	/// shown, or the holder is deactivated.
	/// </summary>
	private bool showShadows = true;
	private bool sideCameraSelected;
	private bool slipFielder2WarmUpAction;
	private bool slipFielderWarmUpAction;
	private bool squareLegGlance;
	private bool stopTheFielders;
	private bool StrikerOnFocus;
	private bool takeRun;
	private bool takingRun;
	private bool touchDeviceShotInput;
	private bool upArrowKeyDown;
	private bool userBowlerCanMoveBowlingSpot;
	private bool userBowlingSpotSelected;
	private bool waitForCommentary;
	private bool wicketKeeperCatchingAnimationSelected;
	private bool wicketKeeperIsActive;
	private bool wideBall;
	private bool wideBallChecked;
	private int action;
	private int ballNoOfBounce;
	private int currentBallNoOfRuns;
	private int currentBowlerSpinType;
	private int tutorialStage = 0;
	private int tutorialOn = 1;
	private int misFieldRandom;
	/// <summary>
	/// Loop bound for fielders 1..N in Awake. Each index needs matching scene objects: the fielder,
	/// ten FieldRestriction markers, a FielderChasePoint and a FielderShadow. N must stay below 11
	/// to fit the Vector3[11] arrays.
	/// </summary>
	private int noOfFielders = 9;
	private int tutorialTurnedOff = 0;
	private int umpireRunDirection;
	private float animationFPS = 30;
	private float ballAngle;
	private float ballBatMeetingHeight;
	private float ballPreCatchingDistance;
	private float ballProjectileAngle = 270;
	private float ballProjectileAnglePerSecond;
	private float ballProjectileHeight = 2.3f;
	private float ballRadius = 0.05f;
	private float ballReleasedTime;
	private float ballSpinningSpeedInX;
	private float ballSpinningSpeedInZ;
	private float ballSpotLength;
	private float ballTimingFirstBounceDistance;
	private float batReachingTimeForOptimalShotLength;
	private float batsmanInitXPos;
	private float batsmanWaitSeconds = 2.0f;
	private float boundaryFenceHeight = 1.2f;
	private float bowlerRunningSpeed;
	private float bowlerWaitSeconds = 4.0f;
	private float bowlingSpeed;
	private float currentBallStartTime;
	/// <summary>
	/// Multiply degrees by this to get radians; for example 270 * DEG2RAD = 4.712, which is 3π/2.
	/// RAD2DEG is the inverse factor.
	/// </summary>
	private float DEG2RAD = Mathf.PI / 180;
	private float fielderSpeed = 7f;
	private float fielderThrowElapsedTime;
	private float groundRadius = 68.5f;
	private float horizontalSpeed = 22;
	private float introRotationSpeed = 20f;
	private float nonStickerRunningAngle;
	private float nonStickerSpeed;
	private float optimalShotActivationTime;
	private float optimalShotTime;
	private float RAD2DEG = 180 / Mathf.PI;
	private float shortestBallPickupDistance;
	private float shotCompletionDuration = 1f;
	private float shotExecutionTime;
	private float spinValue;
	private float stayStartTime;
	private float stickerRunningAngle;
	private float stickerSpeed;
	private float throwingFirstBounceDistance;
	private float timeBetweenBalls = 2;
	private float topDownViewStartTime;
	private float topDownViewZoomingSecs = 1;
	private float wicketKeeperAdjacentLength;
	private float wicketKeeperCatchingFrame;
	private float wicketKeeperHypotenuse;
	private float wicketKeeperOppositeLength;
	private float wicketKeeperThetaBtwAdjAndHyp;
	private float wicketKeeprMaxCatchingDistance = 1.5f;
	private string ballResult;
	/// <summary>
	/// Empty after each ResetAll. ShowFielder10 plays the appeal animation only when this equals
	/// "bowled".
	/// </summary>
	private string ballStatus = string.Empty;
	private string batsmanAnimation = string.Empty;
	private string battingBy;
	private string battingTeam;
	private string boundaryAction;
	private string bowlingBy;
	private string bowlingTeam;
	/// <summary>
	/// Compared only against "right" and "left". Any other value skips both the batsman and the
	/// keeper placement branches in ResetAll.
	/// </summary>
	private string currentBatsmanHand = "right";
	private string currentBowlerHand = "right";
	/// <summary>
	/// ResetAll handles only "fast" and "spin". The bowler, bowlerSkin and bowlerBall fields are
	/// set only inside those two branches, so one of them must have run before anything uses those
	/// fields.
	/// </summary>
	private string currentBowlerType = "fast";
	private string fielder10Action;
	private string nonStickerStatus;
	private string postBattingStumpFielderDirection;
	private string postBattingWicketKeeperDirection;
	private string shotPlayed = string.Empty;
	private string stickerStatus;
	private string wicketKeeperAnimationClip;
	private string wicketKeeperStatus;

	/// <summary>
	/// Caches scene objects by exact name or path. GameObject.Find returns null for a missing or
	/// inactive object, and results dereferenced at once (transform, GetComponent) then throw, so
	/// those objects must exist and be active when Awake runs.
	/// </summary>
	public virtual void Awake()
	{		
		
		//Get the main gameobjects	
		outFieldGO = GameObject.Find("Outfield");
		pitchGO = GameObject.Find("Pitch"); 
		exteriorGO = GameObject.Find("Exterior");
		fenceGO = GameObject.Find("Fence");
		skyboxGO = GameObject.Find("Skybox");	
		
	   	// StartAR runs before instance is assigned, so anything it reaches that reads
	   	// GroundController.instance still sees the previous value, which is null on the first
	   	// load.
	   	StartAR();
		
		//Assign current scriptholder to a instance for global use
		instance = this;
		
		batsmanRefPoint = GameObject.Find("BatsmanRefPoint").transform;

		ball = gameObject;
		ballTransform = ball.transform;
		ballRayCastReferenceGO = GameObject.Find("BallRayCastReference");
		ballRayCastReferenceGOTransform = ballRayCastReferenceGO.transform;
		ballOriginGO = GameObject.Find("BallOrigin");
		bowlingSpotGO=GameObject.Find("BowlingSpot");
		// HideBowlingSpot is called on this component later in Awake, so the BowlingSpot object
		// must carry that script.
		bowlingSpotScript = (BowlingSpot)bowlingSpotGO.GetComponent(typeof(BowlingSpot));
		ballTimingOrigin = GameObject.Find("BallTimingOrigin");
		batCollider = GameObject.Find("BatCollider");
		leftLowerLegObject=GameObject.Find("LeftLowerLeg");
		rightLowerLegObject=GameObject.Find("RightLowerLeg");
		leftUpperLegObject=GameObject.Find("LeftUpperLeg");
		rightUpperLegObject=GameObject.Find("RightUpperLeg");
		leftShoeObject=GameObject.Find("LeftShoe");
		rightShoeObject=GameObject.Find("RightShoe");		
		upperBodyObject=GameObject.Find("UpperBody");
		stump1Collider = GameObject.Find("Stump1Collider");
		stump2Collider = GameObject.Find("Stump2Collider");
		boardCollider = GameObject.Find("Board");
		
		//For AI
		ballTimingFirstBounce = GameObject.Find("BallTimingFirstBounce");
		ballCatchingSpot = GameObject.Find("BallCatchingSpot");
		ballSpotAtCreaseLine = GameObject.Find("BallSpotAtCreaseLine");
		ballSpotAtStump = GameObject.Find("BallSpotAtStump");
		
		//Find the batsman
		batsman = GameObject.Find("Batsman");
		// A path with slashes searches down the hierarchy to the skinned mesh under the rig.
		// NewInnings later swaps this mesh's texture.
		batsmanSkin = GameObject.Find("Batsman/Armature/batsman");
		RHBatsmanMaxBowlLimitGO = GameObject.Find("RHBatsmanMaxBowlLimit");
		RHBatsmanMinBowlLimitGO = GameObject.Find("RHBatsmanMinBowlLimit");
		LHBatsmanMaxBowlLimitGO = GameObject.Find("LHBatsmanMaxBowlLimit");
		LHBatsmanMinBowlLimitGO = GameObject.Find("LHBatsmanMinBowlLimit");
		
		// The right-handed start is the batsman's position as placed in the scene, while the
		// left-handed start comes from a separate marker. ResetAll moves the batsman to one of
		// these two.
		RHBatsmanInitPosition = batsman.transform.position;
		LHBatsmanInitSpot = GameObject.Find("LHBatsmanInitSpot");
		LHBatsmanInitPosition = LHBatsmanInitSpot.transform.position;
		
		shotActivationMinLimit = GameObject.Find("ShotActivationMinLimit");
		shotActivationMaxLimit = GameObject.Find("ShotActivationMaxLimit");
		
		//Batsman Movement limits
		RHBatsmanBackwardLimit = GameObject.Find("RHBatsmanBackwardLimit");
		RHBatsmanForwardLimit = GameObject.Find("RHBatsmanForwardLimit");
		LHBatsmanBackwardLimit = GameObject.Find("LHBatsmanBackwardLimit");
		LHBatsmanForwardLimit = GameObject.Find("LHBatsmanForwardLimit");
		RHBMaxWideLimit = GameObject.Find("RHBMaxWideLimit");
		RHBMinWideLimit = GameObject.Find("RHBMinWideLimit");
		LHBMaxWideLimit = GameObject.Find("LHBMaxWideLimit");
		LHBMinWideLimit = GameObject.Find("LHBMinWideLimit");
		
		//Find bowlers
		fastBowler = GameObject.Find("/FastBowler");
		fastBowlerSkin = GameObject.Find("/FastBowler/Armature/Bowler");
		fastBowlerBall = GameObject.Find("/FastBowler/Armature/Sphere");
		spinBowler = GameObject.Find("/SpinBowler");
		spinBowlerSkin = GameObject.Find("/SpinBowler/Armature/Bowler");
		spinBowlerBall = GameObject.Find("/SpinBowler/Armature/Sphere");
		
		hideBowlingInterfaceSpot = GameObject.Find("HideBowlingInterface");
		userBowlingMinLimit = GameObject.Find("UserBowlingMinLimit");
		userBowlingMaxLimit = GameObject.Find("UserBowlingMaxLimit");
		
		//Find fielder10
		fielder10 = GameObject.Find("/Fielders/Fielder10");
		fielder10Skin = GameObject.Find("/Fielders/Fielder10/Armature/Fielder");
		fielder10Ball = GameObject.Find("/Fielders/Fielder10/Armature/Sphere");
		fielder10FastInit = GameObject.Find("Fielder10FastInit");
		fielder10SpinInit = GameObject.Find("Fielder10SpinInit");
		
		//Find fielder
		for(var i = 1; i <= noOfFielders;i++)
		{
			// Fielders are looked up as /Fielders/Fielder1 to /Fielders/FielderN. The as-cast
			// below gives null if the entry is not a GameObject, and reading its transform would
			// then throw.
			fielder[i] = GameObject.Find("/Fielders/Fielder" + i);
			fielderBall[i] = GameObject.Find("/Fielders/Fielder" + i + "/Armature/Sphere");
			
			GameObject fielderScript = fielder[i] as GameObject;
			
			//Update the fielder position
			
			fielderInitPosition[i] = fielderScript.transform.position;
			// Each fielder has ten stored layout positions taken from marker objects. With the
			// default nine fielders this is 90 lookups, and all of them must succeed.
			fieldRestriction1FielderPosition[i] = GameObject.Find("FieldRestriction1_Fielder"+i).transform.position;
			fieldRestriction2FielderPosition[i] = GameObject.Find("FieldRestriction2_Fielder"+i).transform.position;
			fieldRestriction3FielderPosition[i] = GameObject.Find("FieldRestriction3_Fielder"+i).transform.position;
			fieldRestriction4FielderPosition[i] = GameObject.Find("FieldRestriction4_Fielder"+i).transform.position;
			fieldRestriction5FielderPosition[i] = GameObject.Find("FieldRestriction5_Fielder"+i).transform.position;
			fieldRestriction6FielderPosition[i] = GameObject.Find("FieldRestriction6_Fielder"+i).transform.position;
			fieldRestriction7FielderPosition[i] = GameObject.Find("FieldRestriction7_Fielder"+i).transform.position;
			fieldRestriction8FielderPosition[i] = GameObject.Find("FieldRestriction8_Fielder"+i).transform.position;
			fieldRestriction9FielderPosition[i] = GameObject.Find("FieldRestriction9_Fielder"+i).transform.position;
			fieldRestriction10FielderPosition[i] = GameObject.Find("FieldRestriction10_Fielder"+i).transform.position;
			
			fielderChasePoint[i] = GameObject.Find("FielderChasePoint"+i);
			fielderSkin[i] = GameObject.Find("/Fielders/Fielder"+i + "/Armature/Fielder");			
		}
		// Fielder10 lies outside the 1..N loop, so its skin is stored here at index 10. The
		// uniform loop in NewInnings runs to 10 and relies on this entry.
		fielderSkin[10] = GameObject.Find("/Fielders/Fielder10/Armature/Fielder");
		
		//For sweeping 
		slipFielderSpotForRHBSpin = GameObject.Find("SlipFielderSpotForRHBSpin");
		slipFielder2SpotForRHBSpin = GameObject.Find("SlipFielder2SpotForRHBSpin");
		
		//Find wicket keeper
		wicketKeeper = GameObject.Find("WicketKeeper");
		wicketKeeperSkin = GameObject.Find("WicketKeeper/Armature/Wicket_keeper_");
		wicketKeeperBall = GameObject.Find("WicketKeeper/Armature/Sphere");
		
		// Four keeper start spots, one per batsman hand and bowler type. ResetAll picks one; for
		// example, a left-hander facing spin gets wicketKeeperInitPosition4LHBSpin.
		wicketKeeperInitPosition4RHBFast = GameObject.Find("WicketKeeperInitPos4RHBFast").transform.position;
		wicketKeeperInitPosition4LHBFast = GameObject.Find("WicketKeeperInitPos4LHBFast").transform.position;
		wicketKeeperInitPosition4RHBSpin = GameObject.Find("WicketKeeperInitPos4RHBSpin").transform.position;		
		wicketKeeperInitPosition4LHBSpin = GameObject.Find("WicketKeeperInitPos4LHBSpin").transform.position;		
		
		//Find wicket keeper stumping positions
		wicketKeeperStraightBallStumping = GameObject.Find("WicketKeeperStraightBallStumpingPos");
		wicketKeeperLegSideBallStumping = GameObject.Find("WicketKeeperLegSideBallStumpingPos");
		wicketKeeperOffSideBallStumping = GameObject.Find("WicketKeeperOffSideBallStumpingPos");
		
		//Find fielder stumping positions
		fielderStraightBallStumping = GameObject.Find("FielderStraightBallStumpingPos");
		fielderLegSideBallStumping = GameObject.Find("FielderLegSideBallStumpingPos");
		fielderOffSideBallStumping = GameObject.Find("FielderOffSideBallStumpingPos");
		
		//Find the runner
		runner = GameObject.Find("Runner");
		runnerSkin = GameObject.Find("Runner/Armature/batsman");
		RHBNonStickerRunningSpot = GameObject.Find("RHBNonStickerRunningSpot");
		RHBStickerRunningSpot = GameObject.Find("RHBStickerRunningSpot");
		runnerStickerRunningSpot = GameObject.Find("RunnerStickerRunningSpot");
		runnerNonStickerRunningSpot = GameObject.Find("RunnerNonStickerRunningSpot");
		nonStickerNearCreaseSpot = GameObject.Find("NonStickerNearCreaseSpot");
		stickerNearCreaseSpot = GameObject.Find("StickerNearCreaseSpot");
		// The runner's start is captured from the scene and restored in ResetAll.
		runnerInitPosition = runner.transform.position;
		nonStickerReachSpot = GameObject.Find("NonStickerReachSpot");
		stickerReachSpot = GameObject.Find("StickerReachSpot");
		
		//Get ground center point;
		groundCenterPoint = GameObject.Find("GroundCenterPoint");
		
		//Get stump controllers
		stump1 = GameObject.Find("Stump1");
		stump2 = GameObject.Find("Stump2");			 
		
		//Get crease locations of both stumps
		stump1Crease = GameObject.Find("Stump1Crease");
		stump2Crease = GameObject.Find("Stump2Crease");	
		
		//Get stump spot
		stump1Spot = GameObject.Find("Stump1Spot");
		stump2Spot = GameObject.Find("Stump2Spot");	
		
		//Get out of pitch spot
		outOfPitch = GameObject.Find("OutOfPitch");
		
		//Get Crowds
		crowdsGO = GameObject.Find("Crowds");
		  
		//Get stadium
		stadiumGO = GameObject.Find("Stadium");
				
		//Find umpire
		mainUmpire = GameObject.Find("MainUmpire");		
		sideUmpire = GameObject.Find("SideUmpire");
		
		//Find umpire gameobject
		mainUmpireInitPosition = mainUmpire.transform.position;
		// The main umpire's start is stored so ResetAll can put him back each delivery. The side
		// spots and the camera spot are kept as markers.
		umpireLeftSideSpot = GameObject.Find("UmpireLeftSideSpot");
		umpireRightSideSpot = GameObject.Find("UmpireRightSideSpot");
		sideUmpireCameraSpot = GameObject.Find("SideUmpireCameraSpot");
		
		introCameraPivot  = GameObject.Find("IntroCameraPivot");		
		
		// The UI model is optional. When it is absent, interfaceConnector stays null and Start
		// skips the intro commentary.
		GameObject UIGO = GameObject.Find("UIModel");
		if(UIGO != null)
			interfaceConnector = (GameModel)GameObject.Find("UIModel").GetComponent("GameModel");
		
		//Get the Bowling Controller and Tutorial mode game objects
		BCVGO = GameObject.Find("UIContainer/05_BowlingControls");
		tutorialGO = GameObject.Find("UIContainer/16_TutorialMode"); 
		// Both components are fetched by type name with an as-cast, so a missing or wrong
		// component yields null here rather than an exception. The two UI objects themselves must
		// exist, or GetComponent throws.
		tutorialAnimation = tutorialGO.GetComponent("TutorialModeView") as TutorialModeView;
		BCV = BCVGO.GetComponent("BowlControlView") as BowlControlView;
		
		//Hide the bowling spot which we got from mouse click
		bowlingSpotScript.HideBowlingSpot(); 
  
		//Get the ball's original position to restore it on reset
		ballInitPosition = ball.transform.position;
		
	   	// Camera.main returns the first enabled camera tagged MainCamera at this moment. ResetAll
	   	// later enables or disables this stored reference rather than querying again.
	   	mainCamera = Camera.main;       
		
		//Set the shadows
        //Take the shadow object and its reference object
        GameObject shadowHolder = GameObject.Find("ShadowHolder");
        GameObject shadow = null;
        GameObject shadowRef = null;
        
        // Each shadow object is pushed together with the ShadowRef bone it follows. The order is
        // fielders first, then Fielder10, keeper, batsman, runner, main umpire, side umpire and
        // ball, giving 16 pairs with nine fielders. ShadowHolder must exist in either branch.
        if(showShadows == true)
        {
            //Push the fielders' shadows
            for(int no = 1; no <= noOfFielders;no++)
            {
                shadow = GameObject.Find("FielderShadow"+no);
                ShadowsArray.Push(shadow);
                shadowRef = GameObject.Find("Fielders/Fielder"+no+"/Armature/Bone/hip/spin/ShadowRef");
                ShadowRefArray.Push(shadowRef);
            }

            //Push the fielder10's shadow
            shadow = GameObject.Find("BowlerShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("Fielders/Fielder10/Armature/Bone/hip/spin/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the wicket keeper's shadow
            shadow = GameObject.Find("WicketKeeperShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("WicketKeeper/Armature/Bone/hip/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the batsman's shadow
            shadow = GameObject.Find("BatsmanShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("Batsman/Armature/Bone/hip/spin/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the runner's shadow
            shadow = GameObject.Find("RunnerShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("Runner/Armature/Bone/hip/spin/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the umpire's shadow
            shadow = GameObject.Find("MainUmpireShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("MainUmpire/Armature/Bone/hip/spin/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the side umpire's shadow
            shadow = GameObject.Find("SideUmpireShadow");
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("SideUmpire/Armature/Bone/hip/spin/ShadowRef");
            ShadowRefArray.Push(shadowRef);

            //Push the ball's shadow
            shadow = GameObject.Find("BallShadow");
            // The ball is the last pair. UpdateShadow is called only once both arrays are
            // complete, and only then is the holder activated along with all its children.
            ShadowsArray.Push(shadow);
            shadowRef = GameObject.Find("Ball/ShadowRef");
            ShadowRefArray.Push(shadowRef);
            //Get the up vectors and apply on the shadows
            UpdateShadow();
            //Set the shadow as active
            shadowHolder.SetActiveRecursively(true);
        }
        else
        {
           //Deactivate the shadows
           shadowHolder.SetActiveRecursively(false);
        }
		
		//Set the stage (AR or Standard Mode)		
		toggleARStandard();
	}
  
    /// <summary>
    /// Runs after every Awake in the scene, so the cached objects are ready. It hides the secondary
    /// cameras and Fielder10, plays the intro line and then performs the first full reset.
    /// </summary>
    public virtual void Start()
	{
		// This setting is global to the physics engine: every object on either layer stops
		// colliding with the other layer, not only this ball.
		Physics.IgnoreLayerCollision(11, 8, true); //from ball to ground // Ball collider to Ground collider IgnoreLayerCollision
		
		rightSideCamera.enabled = false;
		leftSideCamera.enabled = false;   
		previewCamera.enabled = false; 
		
		umpireCamera.enabled = false;
		closeUpCamera.enabled = false; 
		
		// Called with false, ShowFielder10 only hides the two renderers; none of its appeal logic
		// runs.
		ShowFielder10(false,false);
		
		// CONTROLLER.GoodMatch selects the strong-teams intro, otherwise the weak-teams one. Both
		// are skipped when no GameModel was found.
		if((CONTROLLER.GoodMatch == true)&&(interfaceConnector != null))
			interfaceConnector.PlayCommentarySound("Intro/StrongTeamsIntro");
		else if(interfaceConnector != null)
			interfaceConnector.PlayCommentarySound("Intro/WeakTeamsIntro");
		
		// This first ResetAll is what assigns bowler, bowlerSkin and bowlerBall. ShowBowler and
		// other code that uses those fields need it to have run.
		ResetAll();
		
		ActivateColliders(false);
		// After ActivateColliders(false), the second stump collider and the board are also
		// switched off directly through the legacy active flag.
		stump2Collider.active = false;
		boardCollider.active = false;
	}
  
    //Show / Hide the fielder		   
	public virtual void ShowFielder10(bool fielder10Status, bool ball10Status)
	{
		// The two renderers are toggled independently, so Fielder10 can be shown without its ball.
		fielder10Skin.renderer.enabled = fielder10Status;
		fielder10Ball.renderer.enabled = ball10Status;
		
		//Move the Fielder10 to target location on the onset
		if(fielder10Status == true)
		{
		// Only showing Fielder10 sets canActivateBowler and resets its action to idle. Hiding
		// leaves both unchanged, and ResetAll clears them itself.
		canActivateBowler = true;
		fielder10Action = "idle";
		
		// The appeal clip plays at 0.75 speed, so a 30-frame clip takes 30 / 0.75 = 40 frames,
		// about 1.33 s at 30 fps.
		if(ballStatus == "bowled")
		{
		fielder10.animation.Play("appeal");
		fielder10.animation["appeal"].speed = 0.75f;
		}
		
		if(lbwAppeal == true)
		{
		// For an LBW appeal, the start time is stamped in stayStartTime and fielder10Action
		// becomes lbwAppeal. If both flags are set, this Play call comes second and stops the
		// bowled appeal in the same layer.
		stayStartTime = Time.time;
		fielder10Action = "lbwAppeal";
		fielder10.animation.Play("lbwAppeal");
		}
		
		}
	}
  
  
	//Show / Hide the bowler
	public virtual void ShowBowler(bool showStatus)
	{
		// bowlerSkin is assigned only in ResetAll, so this must not run before the first reset.
		bowlerSkin.renderer.enabled = showStatus;
	}


	//Reset everything
	public virtual void ResetAll()
	{
		
		// Restores ball flight values, rule flags and actor poses for a new delivery, then picks
		// the stage to start from. misFieldRandom uses the int Range, so it lies in 0..99 with the
		// upper bound excluded.
		misFieldRandom = UnityEngine.Random.Range(0,100);
		touchDeviceShotInput = false;
		ballNoOfBounce = 0;
		// These values repeat the field initialisers, so every reset returns to the same
		// projectile angle, height and horizontal speed.
		ballProjectileAngle = 270;
		ballProjectileHeight = 2.3f;
		horizontalSpeed = 22;		
		
		ballPreCatchingDistance = 1; // Distance offset to let ball stop in proper catching position by fielder10
		bowlerRunningSpeed = 5;
		pauseTheBall = false;
		shotPlayed = string.Empty;
		ballResult = string.Empty;
		canTakeRun = false;
		applyBallFriction = false;
		currentBallNoOfRuns = 0;
		wideBall = false;
		freeHit = false;
		wideBallChecked=false;
		shortestBallPickupDistance = 1000;
		ballReleased = false;		
		ballOverTheFence = false;
		lbwAppeal = false;
		LBW = false;
		throwingFirstBounceDistance = 0;
		
		//Reset the Stumps
		stump1.animation.Play("idle");
		stump2.animation.Play("idle");
		
		//Reset umpire position and rotation
		mainUmpire.transform.position = mainUmpireInitPosition;
		// localScale and eulerAngles return copies, so each is edited in a local Vector3 and
		// assigned back. The same pattern is used for the other pose resets below.
		Vector3 umpireScale = mainUmpire.transform.localScale;
		umpireScale.x = 1;
		mainUmpire.transform.localScale = umpireScale;
		Vector3 umpireAngles = mainUmpire.transform.eulerAngles;
		umpireAngles.y = 0;
		mainUmpire.transform.eulerAngles = umpireAngles;
		mainUmpire.animation.Play("getReady");
		sideUmpire.animation.Play("idle");
		// The umpire camera is tilted back to 10 degrees on x, keeping its y and z.
		Vector3 umpireCameraAngles = umpireCamera.transform.eulerAngles;
		umpireCameraAngles.x = 10;
		umpireCamera.transform.eulerAngles = umpireCameraAngles;
		
		//Reset the Fielders
		canActivateBowler = false;
		// Fielder10 is idled and turned to yaw 0. Its position is set further down, once the
		// bowler type is known.
		fielder10Action = string.Empty;
		fielder10.animation.Play("idle");
		Vector3 fielder10Angles = fielder10.transform.eulerAngles;
		fielder10Angles.y = 0;
		fielder10.transform.eulerAngles = fielder10Angles;
		
		//Reset the wicket keeper
		wicketKeeper.animation.Play("idle");
		wicketKeeperBall.renderer.enabled = false;
		// The keeper faces yaw 180, with his ball hidden and the catching animation choice
		// cleared.
		wicketKeeper.transform.eulerAngles = new Vector3(0,180,0);
		wicketKeeperCatchingAnimationSelected = false;
		
		slipFielderWarmUpAction = false;
		slipFielder2WarmUpAction = false;
		
		ResetFielders();
		
		// Both spin rates come from the int overload, so each lies in -3600..-1801. For a spin
		// bowler, z keeps this range.
		ballSpinningSpeedInX = UnityEngine.Random.Range(-3600,-1800);
		ballSpinningSpeedInZ = UnityEngine.Random.Range(-3600,-1800);		
		
		if(currentBowlerType == "fast")
		{
			//Reset the Fielder10's position
			fielder10.transform.position = fielder10FastInit.transform.position;					
					
			//Turn off the spin bowler
			spinBowlerSkin.renderer.enabled = false;
			spinBowlerBall.renderer.enabled = false;
			
			//Choose the bowler
			bowler = fastBowler;
			// Choosing the fast bowler here, after hiding the spin bowler's skin and ball, leaves
			// only one bowler model visible.
			bowlerSkin = fastBowlerSkin;
			bowlerBall = fastBowlerBall;
			
			// For a fast bowler, z is replaced by a value in -500..499. The keeper's start then
			// depends on both bowler type and batsman hand.
			ballSpinningSpeedInZ = UnityEngine.Random.Range(-500,500);
			
			
			//Check the batsman is right handed or left handed
			if(currentBatsmanHand == "right")
			wicketKeeper.transform.position = wicketKeeperInitPosition4RHBFast;
			else if(currentBatsmanHand == "left")
			wicketKeeper.transform.position = wicketKeeperInitPosition4LHBFast; 
		}
		else if(currentBowlerType == "spin")
		{
			//Reset Fielder's position
			fielder10.transform.position = fielder10SpinInit.transform.position;
			
			//Turn off the fast bowler
			fastBowlerSkin.renderer.enabled = false;
			fastBowlerBall.renderer.enabled = false;
			
			//Choose the bowler
			bowler = spinBowler;
			bowlerSkin = spinBowlerSkin;
			bowlerBall = spinBowlerBall;
			
			//Check the batsman is right handed or left handed
			if(currentBatsmanHand == "right")
			wicketKeeper.transform.position = wicketKeeperInitPosition4RHBSpin;				
			else if(currentBatsmanHand == "left")
			wicketKeeper.transform.position = wicketKeeperInitPosition4LHBSpin;				
		}
		
		//Reset the ball
		ball.transform.position = ballInitPosition;
		// The ball returns to its cached start with a fixed orientation and is hidden. Its x is
		// overwritten again in the bowler-hand block below.
		ball.transform.eulerAngles = new Vector3(0,2,90);
		ShowBall(false);
		
		//Reset the batsman
		if(currentBatsmanHand =="right")
		{
			// Right-handers use the scene start, unit x scale and yaw 270. batsmanInitXPos records
			// the stance x after placement, separately for each hand.
			batsman.transform.position = RHBatsmanInitPosition;
			Vector3 batsmanScale = batsman.transform.localScale;
			batsmanScale.x = 1;
			batsman.transform.localScale = batsmanScale;
			Vector3 batsmanAngles = batsman.transform.eulerAngles;
			batsmanAngles.y = 270;
			batsman.transform.eulerAngles = batsmanAngles;
			batsmanInitXPos = batsman.transform.position.x;
		}
		else if(currentBatsmanHand == "left")
		{
			// Left-handers reuse the same model mirrored by scale x = -1 and turned to yaw 90,
			// starting from the LHBatsmanInitSpot marker.
			batsman.transform.position = LHBatsmanInitPosition;
			Vector3 batsmanScale = batsman.transform.localScale;
			batsmanScale.x = -1;
			batsman.transform.localScale = batsmanScale;
			Vector3 batsmanAngles = batsman.transform.eulerAngles;
			batsmanAngles.y = 90;
			batsman.transform.eulerAngles = batsmanAngles;
			batsmanInitXPos = batsman.transform.position.x;
		}
		batsman.animation.Play("bt6Standing");
		
		squareLegGlance = false;		
		
		//Reset Bowlers
		if(currentBowlerHand =="right")
		{
			// The bowler model is mirrored the same way for left-arm bowlers. The ball origin and
			// the ball move to the matching release x, -0.6 for right and -0.84 for left, keeping
			// y and z.
			Vector3 bowlerScale = bowler.transform.localScale;
			bowlerScale.x = 1;
			bowler.transform.localScale = bowlerScale;
			Vector3 ballOriginPosition = ballOriginGO.transform.position;
			ballOriginPosition.x = -0.6f;
			ballOriginGO.transform.position = ballOriginPosition;
			Vector3 ballPosition = ball.transform.position;
			ballPosition.x = -0.6f;
			ball.transform.position = ballPosition;
		}
		else if(currentBowlerHand == "left")
		{
			Vector3 bowlerScale = bowler.transform.localScale;
			bowlerScale.x = -1;
			bowler.transform.localScale = bowlerScale;
			Vector3 ballOriginPosition = ballOriginGO.transform.position;
			ballOriginPosition.x = -0.84f;
			ballOriginGO.transform.position = ballOriginPosition;
			Vector3 ballPosition = ball.transform.position;
			ballPosition.x = -0.84f;
			ball.transform.position = ballPosition;
		}
		// The bowler's hand-held ball is made visible, while the delivered ball stays hidden by
		// ShowBall(false) above.
		bowler.animation.Play("BowlerIdle");
		bowlerBall.renderer.enabled = true;		
		
		//Enable/Disable respective gameobjects/variables
		hideBowlingInterface = false;
		userBowlerCanMoveBowlingSpot = false;
		userBowlingSpotSelected = false;
		
		// These shot, keeper and fielding flags are cleared so the previous delivery's outcome
		// does not carry over.
		ballStatus = string.Empty;
		canMakeShot = false;
		batsmanTriggeredShot = false;
		batsmanMadeShot = false;
		batsmanCanMoveLeftRight = false;
		batsmanOnLeftRightMovement = false;
		powerShot = false;
		
		ballOnboundaryLine = false;
		wicketKeeperIsActive = false;
		wicketKeeperStatus = string.Empty;
		stopTheFielders = false;
		
		// The runner returns to its cached start, idles and faces yaw 180. Both running ends start
		// idle and no run is in progress.
		runner.transform.position = runnerInitPosition;
		runnerInitPosition = runner.transform.position;
		runner.animation.Play("idle");
		Vector3 runnerAngles = runner.transform.eulerAngles;
		runnerAngles.y = 180; //Move the runner at non-strike end
		runner.transform.eulerAngles = runnerAngles;
		stickerStatus = "idle";
		nonStickerStatus = "idle";
		takingRun = false;
		isRunOut = false;
		boundaryAction = string.Empty;
		
		waitForCommentary = false;
		
		mainCameraOnTopDownView = false; 
		// The main camera returns to an 8 degree field of view and a 7.5 degree tilt, the same x
		// as mainCameraInitRotation.
		mainCamera.fieldOfView = 8;
		Vector3 mainCameraAngles = mainCamera.transform.eulerAngles;
		mainCameraAngles.x = 7.5f;
		mainCamera.transform.eulerAngles = mainCameraAngles;
		
		rightSideCamera.enabled = false;
		leftSideCamera.enabled = false;
		previewCamera.enabled = false;		
	  
		umpireCamera.enabled = false; 
		closeUpCamera.enabled = false; 
			
		sideCameraSelected = false;
		
		// Both side cameras get back a 50 degree field of view.
		rightSideCamera.fieldOfView = 50;
		leftSideCamera.fieldOfView = 50;
		cameraToKeeper = false;
		
		upArrowKeyDown = false;
		downArrowKeyDown = false;
		leftArrowKeyDown = false;
		rightArrowKeyDown = false;
		
		// The bowler is shown and Fielder10 hidden, so only one of the two is visible before a
		// delivery.
		ShowBowler(true);
		ShowFielder10(false, false);
		
		if(playIntro == true)
		{			
			// With the intro on, the stage starts at kStageToBall and the main camera stays off.
			// The else branch sets kStageOnly and calls ChangePlayerLeftRightTextures, InitCamera,
			// ZoomCameraToBowler and FielderExtraActions, in that order.
			action = ACTIONS.kStageToBall;
			mainCamera.enabled = false;
		}
		else
		{			
		    action = ACTIONS.kStageOnly;
			
			//Initialize Camera Movement
			ChangePlayerLeftRightTextures();
			InitCamera();
			ZoomCameraToBowler();
			
			FielderExtraActions();
					
			// The main camera is enabled only when CONTROLLER.ARModeSelected is 0. The intro
			// camera is disabled in this branch either way.
			if(CONTROLLER.ARModeSelected == 0)
			mainCamera.enabled = true;
			introCamera.enabled = false; 
		}
		
		// Runs after every actor has been repositioned above, then the tutorial stage and counter
		// start over.
		UpdateShadowsAndPreview();
		tutorialStage = 0;
		counter = false;
        
	}
	
	/// <summary>
	/// Re-initialises the camera, turns colliders off and repaints uniforms from the current
	/// CONTROLLER team names.
	/// </summary>
	public virtual void NewInnings()
	{
		InitCamera();
		ActivateColliders(false);
		battingTeam = CONTROLLER.BattingTeamName;
		bowlingTeam = CONTROLLER.BowlingTeamName;
	  
		int i = 0;
		GameObject fielderScriptTemp = null;
		 
		for(i=1; i<= 10;i++)
		{
			fielderScriptTemp = fielderSkin[i] as GameObject;
			// Textures load from Resources at Uniform/<team>/<role>; fielders 1 to 10 and both
			// bowler models all take the rightBowler texture. Resources.Load returns null for a
			// missing path, which leaves the material without a texture.
			fielderScriptTemp.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + bowlingTeam + "/rightBowler");    
		}
		
		// The keeper uses his own wicketKeeper texture from the bowling team's folder.
		wicketKeeperSkin.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + bowlingTeam + "/wicketKeeper");
		fastBowlerSkin.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + bowlingTeam + "/rightBowler");
		spinBowlerSkin.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + bowlingTeam + "/rightBowler");
		
		// The batsman and the runner share the batting team's rightBatsman texture.
		batsmanSkin.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + battingTeam + "/rightBatsman");
		runnerSkin.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/" + battingTeam + "/rightBatsman");
		
		previewCamera.enabled = false;
	}
}
