/*
 * Runs one cricket delivery. A bowler accelerates toward a release point, and then the ball
 * travels toward a randomly chosen spot in bounces that shrink each time. Update reads the keys
 * each frame and dispatches on the integer action state: 0 does nothing, 1 is the run-up with a
 * camera zoom, 2 is ball flight while the bowler slows down, and 3 is ball flight after touching
 * the bat collider. FindBowlingParameters must run before ball flight starts, since it sets the
 * direction and arc rate that BowlTheBall reads. Awake must run before the others because it looks
 * up every scene object by name.
 */
using UnityEngine;

[System.Serializable]
public class BowlingController : MonoBehaviour
{
    private float DEG2RAD;
    private float RAD2DEG;
    private GameObject ballShadowGO;
    private GameObject ballOriginGO;
    private Vector3 ballInitPosition;
    /// <summary>
    /// Arc phase in degrees, with height equal to -sin(angle) times ballProjectileHeight. Starting
    /// at 270 puts the ball at full height, and 360 puts it at y 0.
    /// </summary>
    private float ballProjectileAngle;
    /// <summary>
    /// Degrees of arc advanced per second, set by FindBowlingParameters.
    /// </summary>
    private float ballProjectileAnglePerSecond;
    private float ballProjectileHeight;
    private float horizontalSpeed;
    private float bowlingAngle;
    private GameObject batCollider;
    private GameObject RHBatsmanMaxBowlLimitGO;
    private GameObject RHBatsmanMinBowlLimitGO;
    private GameObject bowler;
    private GameObject bowlingSpotGO;
    private GameObject bowlerInitPointGO;
    private GameObject bowlerBallReleasePointGO;
    private GameObject bowlerFinalStayPointGO;
    private float bowlerRunupMaxSpeed;
    private float bowlerRunningSpeed;
    private int action;
    private Camera mainCamera;
    private Vector3 mainCameraZoomOutPosition;
    private Vector3 mainCameraZoomInPosition;

    public BowlingController()
    {
        DEG2RAD = 0.017453292f;
        RAD2DEG = 57.295776f;
        // ResetTheBall repeats these starting values, so the two places must agree.
        ballProjectileAngle = 270f;
        ballProjectileHeight = 2.5f;
        horizontalSpeed = 22;
        bowlerRunupMaxSpeed = 4;
        mainCameraZoomOutPosition = new Vector3(0, 6.8f, -56);
        mainCameraZoomInPosition = new Vector3(0, 6.8f, -45);
    }

    public virtual void Awake()
    {
        bowler = GameObject.Find("Bowler");
        ballShadowGO = GameObject.Find("BallShadow");
        ballOriginGO = GameObject.Find("BallOrigin");
        bowlingSpotGO = GameObject.Find("BowlingSpot");
        batCollider = GameObject.Find("BatCollider");
        RHBatsmanMaxBowlLimitGO = GameObject.Find("RHBatsmanMaxBowlLimit");
        RHBatsmanMinBowlLimitGO = GameObject.Find("RHBatsmanMinBowlLimit");
        bowlerInitPointGO = GameObject.Find("BowlerInitPoint");
        bowlerBallReleasePointGO = GameObject.Find("BowlerBallReleasePoint");
        bowlerFinalStayPointGO = GameObject.Find("BowlerFinalStayPoint");
        // The starting position that ResetTheBall puts the ball back to.
        ballInitPosition = transform.position;
        mainCamera = Camera.main;
        InitCamera();
    }

    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 160, 30), "GUI"))
            print("GUI ...");
    }

    public virtual void ResetTheBall()
    {
        // State 0 makes Update skip all movement until Space or Return is pressed.
        action = 0;
        ballProjectileAngle = 270;
        ballProjectileHeight = 2.5f;
        horizontalSpeed = 22;
        bowlerRunningSpeed = 0;
        transform.position = ballInitPosition;
        bowler.transform.position = bowlerInitPointGO.transform.position;
        InitCamera();
        FindBowlingSpot();
        print("***  R E S E T  ***");
    }

    public virtual void FindBowlingSpot()
    {
        // Picks x and then z between the two limit objects, which gives a random point in the
        // rectangle they span. The spot's y is left unchanged.
        var rand = Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.x, RHBatsmanMinBowlLimitGO.transform.position.x);
        var pos1 = bowlingSpotGO.transform.position;
        pos1.x = rand;
        bowlingSpotGO.transform.position = pos1;
        var rand2 = Random.Range(RHBatsmanMaxBowlLimitGO.transform.position.z, RHBatsmanMinBowlLimitGO.transform.position.z);
        var pos3 = bowlingSpotGO.transform.position;
        pos3.z = rand2;
        bowlingSpotGO.transform.position = pos3;
    }

    public virtual void BowlTheBall()
    {
        // The angle is measured from +x toward +z, so 90 degrees moves the ball only along +z.
        var moveX = Mathf.Cos(bowlingAngle * DEG2RAD) * horizontalSpeed * Time.deltaTime;
        var moveZ = Mathf.Sin(bowlingAngle * DEG2RAD) * horizontalSpeed * Time.deltaTime;
        var bouncingHeight = Mathf.Sin(ballProjectileAngle * DEG2RAD) * ballProjectileHeight;
        var projectileHeight = -bouncingHeight;
        var ballPos = transform.position;
        // Height is assigned outright rather than added, so every bounce lands at y 0.
        ballPos.y = projectileHeight;
        transform.position = ballPos;
        var ballPos2 = transform.position;
        ballPos2.x = transform.position.x + moveX;
        transform.position = ballPos2;
        var ballPos3 = transform.position;
        ballPos3.z = transform.position.z + moveZ;
        transform.position = ballPos3;
        ballProjectileAngle += ballProjectileAnglePerSecond * Time.deltaTime;
        // When a descent reaches 360, the phase restarts at 180 for a full up-and-down arc. Each
        // new bounce runs 10% faster through its arc, moves 20% slower across the ground and rises
        // 30% lower, giving peak heights of 2.5, then 1.75, then 1.225.
        if (!(ballProjectileAngle < 360))
        {
            ballProjectileAngle = 180;
            ballProjectileAnglePerSecond *= 1.1f;
            horizontalSpeed *= 0.8f;
            ballProjectileHeight *= 0.7f;
        }
    }

    public virtual void FindBowlingParameters()
    {
        var localBowlingSpotPosition = ballOriginGO.transform.InverseTransformPoint(bowlingSpotGO.transform.position);
        // Atan2(x, z) measures from local +z toward +x, and subtracting it from 90 converts it to
        // the +x-toward-+z angle used by cos and sin. For a spot straight ahead, atan2(0, z) is 0,
        // so the angle is 90.
        bowlingAngle = 90 - Mathf.Atan2(localBowlingSpotPosition.x, localBowlingSpotPosition.z) * RAD2DEG;
        var bowlingLength = (ballOriginGO.transform.position - bowlingSpotGO.transform.position).magnitude;
        // Makes the first 90-degree descent last bowlingLength / horizontalSpeed seconds. For
        // example, a length of 18 at speed 22 gives 110 degrees per second, about 0.82 seconds of
        // flight.
        ballProjectileAnglePerSecond = 90 / bowlingLength * horizontalSpeed;
    }

    public virtual void UpdateBallShadow()
    {
        // Copies the ball's whole position, height included.
        ballShadowGO.transform.position = transform.position;
    }

    public virtual void GetUserInputs()
    {
        // Space starts the run-up, Return skips straight to delivery, and Q resets. If several
        // keys are pressed in one frame, the later checks overwrite action.
        if (Input.GetKeyDown(KeyCode.Space) == true)
            action = 1;
        if (Input.GetKeyDown(KeyCode.Return) == true)
        {
            FindBowlingParameters();
            action = 2;
        }
        if (Input.GetKeyDown(KeyCode.Q) == true)
            ResetTheBall();
    }

    public virtual void BowlerRunup()
    {
        var localBowlPosition = bowlerInitPointGO.transform.InverseTransformPoint(bowlerBallReleasePointGO.transform.position);
        var bowlingAngle = 90 - Mathf.Atan2(localBowlPosition.x, localBowlPosition.z) * RAD2DEG;
        // Acceleration is a quarter of the top speed per second, so the bowler reaches 4 after 4
        // seconds and is then clamped there.
        bowlerRunningSpeed += bowlerRunupMaxSpeed / 4 * Time.deltaTime;
        if (!(bowlerRunningSpeed <= bowlerRunupMaxSpeed))
            bowlerRunningSpeed = bowlerRunupMaxSpeed;
        var moveX = Mathf.Cos(bowlingAngle * DEG2RAD) * bowlerRunningSpeed * Time.deltaTime;
        var moveZ = Mathf.Sin(bowlingAngle * DEG2RAD) * bowlerRunningSpeed * Time.deltaTime;
        var bowlerPos = bowler.transform.position;
        bowlerPos.x = bowler.transform.position.x + moveX;
        bowler.transform.position = bowlerPos;
        var bowlerPos2 = bowler.transform.position;
        bowlerPos2.z = bowler.transform.position.z + moveZ;
        bowler.transform.position = bowlerPos2;
        var ballReleaseLength = (bowler.transform.position - bowlerBallReleasePointGO.transform.position).magnitude;
        // Once the bowler is within 0.33 units of the release point, the ball is delivered and the
        // state moves to 2.
        if (!(ballReleaseLength >= 0.33f))
        {
            FindBowlingParameters();
            action = 2;
        }
    }

    public virtual void BowlerPostBowlingAction()
    {
        var localFinalPoint = bowlerBallReleasePointGO.transform.InverseTransformPoint(bowlerFinalStayPointGO.transform.position);
        var bowlingAngle = 90 - Mathf.Atan2(localFinalPoint.x, localFinalPoint.z) * RAD2DEG;
        // Deceleration is one sixteenth of the top speed per second, so dropping from 4 to 0 takes
        // 16 seconds unless the final point is reached first.
        bowlerRunningSpeed -= bowlerRunupMaxSpeed / 16 * Time.deltaTime;
        if (!(bowlerRunningSpeed >= 0))
            bowlerRunningSpeed = 0;
        var moveX = Mathf.Cos(bowlingAngle * DEG2RAD) * bowlerRunningSpeed * Time.deltaTime;
        var moveZ = Mathf.Sin(bowlingAngle * DEG2RAD) * bowlerRunningSpeed * Time.deltaTime;
        var bowlerPos = bowler.transform.position;
        bowlerPos.x = bowler.transform.position.x + moveX;
        bowler.transform.position = bowlerPos;
        var bowlerPos2 = bowler.transform.position;
        bowlerPos2.z = bowler.transform.position.z + moveZ;
        bowler.transform.position = bowlerPos2;
        var releaseToFinalStayLength = (bowler.transform.position - bowlerFinalStayPointGO.transform.position).magnitude;
        // Within 0.33 units of the final point, the bowler stops at once.
        if (!(releaseToFinalStayLength >= 0.33f))
            bowlerRunningSpeed = 0;
    }

    public virtual void ZoomCameraToPitch()
    {
        // Moves at 3 units per second and stops exactly on the target, so the 11-unit zoom takes
        // about 3.7 seconds.
        mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, mainCameraZoomInPosition, 3 * Time.deltaTime);
    }

    public virtual void InitCamera()
    {
        mainCamera.transform.position = mainCameraZoomOutPosition;
    }

    public virtual void Update()
    {
        GetUserInputs();
        UpdateBallShadow();
        // Read after GetUserInputs, so a key pressed this frame takes effect in the same frame.
        var currentAction = action;
        if (currentAction == 1)
        {
            ZoomCameraToPitch();
            BowlerRunup();
        }
        else if (currentAction == 2)
        {
            BowlerPostBowlingAction();
            BowlTheBall();
        }
        else if (currentAction == 3)
        {
            // Only the ball moves here; the bowler stays wherever state 2 left him.
            BowlTheBall();
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        print("Ball Collider :: " + other.gameObject.name);
        if (other.gameObject.name == "BatCollider")
        {
            // The integer Random.Range excludes its upper bound, so the new angle is 250 to 289.
            // Since 270 points along -z, the ball heads back up the pitch with its current speed
            // and arc.
            bowlingAngle = 270 + Random.Range(-20, 20);
            action = 3;
        }
        else if (other.gameObject.name == "Stump1Collider")
            print("**** B O W L E D **** and Ball x value : " + transform.position.x);
    }
}
