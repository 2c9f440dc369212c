/*
 * Forwards bowler events to the shared GroundController instance, which is taken in Start and
 * needed by all four public methods: camera zoom, freezing the bowling spot, ball release, and
 * HideBowler's calls for fielder and bowler visibility.
 */
using UnityEngine;

[System.Serializable]
public class BowlerController : MonoBehaviour
{
	private GameObject ball;
    private GroundController ballScript;
	// Use this for initialization

	public void Awake()
	{
		
	}

    public void Start()
    {
		ballScript = GroundController.instance;
	}
	
	public void TriggerCameraZoom()
	{
		ballScript.ZoomCameraToPitch();
	}

    public void FreezeTheBowlingSpot()
    {
		ballScript.FreezeTheBowlingSpot();
    }
	
	public void ReleaseTheBall()
	{
		ballScript.ReleaseTheBall();
	}
	
	public void HideBowler()
	{
		ballScript.ShowFielder10(true,false);
		ballScript.ShowBowler(false);
	}
}
