/*
 * Drives the on-screen bowling controls: a segmented speed meter and, for pace bowlers, a swinging
 * angle arrow. Their locked values are written to CONTROLLER.BowlingSpeed and
 * CONTROLLER.BowlingAngle before GameModel.instance.SendBowlingDatasToGame is called. Start scales
 * every piece by CONTROLLER.MinScaleRatio and registers the view with GameModel, and
 * ActivateBowlingControls then begins a delivery. When my team bats, speed and angle are drawn at
 * random and locked at once; otherwise the meter and arrow animate until LockSpeed and LockAngle
 * are called. Update replays tutorial steps from a phase counter and the ball-release flag of the
 * GroundController on BallGO.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BowlControlView : MonoBehaviour 
{
	/// <summary>
	/// FadeOutAngle and FadeInAngle index entries 0 and 1, so at least two objects are required.
	/// </summary>
	public GameObject[] BaseObject;
	/// <summary>
	/// Segments ordered from lowest speed; a shown segment i means the speed has reached at least
	/// i.
	/// </summary>
	public UIStateToggleBtn[] SpeedMeter;
	public GameObject TopLayer;
	public GameObject ArrowHolder;
	public UIStateToggleBtn Arrow;
	
	/// <summary>
	/// Direction of the meter animation: false while filling, true while draining.
	/// </summary>
	private bool reachedMax;
	/// <summary>
	/// Meter position; during animation it runs from 0 up to SpeedMeter.Length + 1 and back.
	/// </summary>
	private int currentSpeed;
	private int action;
	/// <summary>
	/// Set by LockSpeed to -60 or 60 from bowler type and hand; it is the far end of the arrow
	/// swing and of the random angle.
	/// </summary>
	private int endAngle;
	private UIStateToggleBtn topStateToggleBtn;
	private TutorialModeView tutorialAnimation;
	private GameObject tutorialGO;
	private bool tutorialOn = true;
	private GroundController GC;
	public GameObject BallGO;
	public UIStateToggleBtn blocker;
	/// <summary>
	/// Set to 1 while the tutorial is off, so Update replays the current tutorial step once it is
	/// switched back on.
	/// </summary>
	private int mainFlag;
	/// <summary>
	/// Tutorial phase: 1 speed, 2 angle, 3 position; 4 to 6 exist only within one Update pass.
	/// </summary>
	private int counter;
	private bool GCcounter;
	private bool GCFlag;
	private bool GCballReleased;
	
	protected virtual void Awake()
	{
		// Hide(true) is safe here, but Hide(false) needs topStateToggleBtn, which PageLayout sets
		// in Start.
		Hide(true);
		
		tutorialGO = GameObject.Find("UIContainer/16_TutorialMode");
		tutorialAnimation = tutorialGO.GetComponent("TutorialModeView") as TutorialModeView;
	}
	
	protected virtual void Start()
	{
		PageLayout();
		GameModel.instance.SetBowlControlView(this);
		
		// Update reads this component every frame while my team bowls, so BallGO must carry a
		// GroundController.
		GC = BallGO.GetComponent("GroundController") as GroundController;
	}
	
	private void PageLayout()
	{
		//BaseObject
		UIStateToggleBtn baseObj;
		float baseObjWidth;
		float baseObjHeight;
		float baseObjXpos;
		float baseObjYpos;
		Vector3 pos;
		
		// Each size and local position is multiplied in place by MinScaleRatio; with a ratio of
		// 0.5 a 200x100 piece at (40,-20) becomes 100x50 at (20,-10). A second call would scale
		// again.
		for(int i = 0; i < BaseObject.Length; i++)
		{
			baseObj = BaseObject[i].GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
			baseObjWidth = baseObj.width * CONTROLLER.MinScaleRatio;
			baseObjHeight = baseObj.height * CONTROLLER.MinScaleRatio;
			
			baseObj.SetSize(baseObjWidth, baseObjHeight);
			
			//X Position
			baseObjXpos = BaseObject[i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = BaseObject[i].transform.localPosition;
			pos.x = baseObjXpos;
			BaseObject[i].transform.localPosition = pos;
			
			//Y Position
			baseObjYpos = BaseObject[i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = BaseObject[i].transform.localPosition;
			pos.y = baseObjYpos;
			BaseObject[i].transform.localPosition = pos;
		} 
		
		//SpeedMeter
		float meterWidth;
		float meterHeight;
		float meterXpos;
		float meterYpos;
		
		for(int i = 0; i < SpeedMeter.Length; i++)
		{
			meterWidth = SpeedMeter[i].width * CONTROLLER.MinScaleRatio;
			meterHeight = SpeedMeter[i].height * CONTROLLER.MinScaleRatio;
			
			SpeedMeter[i].SetSize(meterWidth, meterHeight);
			
			//X Position
			meterXpos = SpeedMeter[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = SpeedMeter[i].gameObject.transform.localPosition;
			pos.x = meterXpos;
			SpeedMeter[i].gameObject.transform.localPosition = pos;
			
			//Y Position
			meterYpos = SpeedMeter[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = SpeedMeter[i].gameObject.transform.localPosition;
			pos.y = meterYpos;
			SpeedMeter[i].gameObject.transform.localPosition = pos;
			
			// Meter segments only display the speed and do not take input.
			SpeedMeter[i].controlIsEnabled = false;
		}
		
		//Top Layer UIStateToggleBtn
		UIStateToggleBtn topLayerBtn;
		float topLayerWidth;
		float topLayerHeight;
		float topLayerXpos;
		float topLayerYpos;
		
		topLayerBtn = TopLayer.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
		topLayerWidth = topLayerBtn.width * CONTROLLER.MinScaleRatio;
		topLayerHeight = topLayerBtn.height * CONTROLLER.MinScaleRatio;
		
		topLayerBtn.SetSize(topLayerWidth, topLayerHeight);
		
		//X Position
		topLayerXpos = TopLayer.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = TopLayer.transform.localPosition;
		pos.x = topLayerXpos;
		TopLayer.transform.localPosition = pos;
		
		//Y Position
		topLayerYpos = TopLayer.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = TopLayer.transform.localPosition;
		pos.y = topLayerYpos;
		TopLayer.transform.localPosition = pos;
		
		// Cached for Hide(false), which positions the view from this width.
		topStateToggleBtn = topLayerBtn;
		
		//blocker
		UIStateToggleBtn blockerBtn;
		float blockerWidth;
		float blockerHeight;
		
		blockerBtn = blocker.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
		
		// The blocker spans the full screen and is not scaled by MinScaleRatio.
		blockerWidth = Screen.width;
		blockerHeight = Screen.height;
		blockerBtn.SetSize(blockerWidth, blockerHeight);
		
		// A tap on the blocker is forwarded to GameModel.instance.enableBlocker.
		blockerBtn.SetValueChangedDelegate(control => GameModel.instance.enableBlocker());
		Hashtable hash = new Hashtable();
		hash.Add("alpha", 0);
		// Fades the blocker to zero alpha; the Hide(true) then Hide(false) pair leaves it
		// unhidden.
		iTween.FadeTo(blocker.gameObject, hash);
		blockerBtn.Hide(true);
		blockerBtn.Hide(false);
		
		//Arrow
		float arrowWidth;
		float arrowHeight;
		float arrowX;
		float arrowY;
		float arrowHolderX;
		float arrowHolderY;
		
		arrowWidth = Arrow.width * CONTROLLER.MinScaleRatio;
		arrowHeight = Arrow.height * CONTROLLER.MinScaleRatio;
		Arrow.SetSize(arrowWidth, arrowHeight);
		
		arrowX = Arrow.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = Arrow.gameObject.transform.localPosition;
		pos.x = arrowX;
		Arrow.gameObject.transform.localPosition = pos;
		
		arrowY = Arrow.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = Arrow.gameObject.transform.localPosition;
		pos.y = arrowY;
		Arrow.gameObject.transform.localPosition = pos;
		
		
		//ArrowHolder
		arrowHolderX = ArrowHolder.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = ArrowHolder.gameObject.transform.localPosition;
		pos.x = arrowHolderX;
		ArrowHolder.gameObject.transform.localPosition = pos;
		
		arrowHolderY = ArrowHolder.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = ArrowHolder.gameObject.transform.localPosition;
		pos.y = arrowHolderY;
		ArrowHolder.gameObject.transform.localPosition = pos;
		
		ResetSpeedOMeter();
	}
	
	public virtual void HideBlocker()
	{
		UIStateToggleBtn blockerBtn;
		
		blockerBtn = blocker.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
		blockerBtn.Hide(true);
	}
	
	public virtual void ShowBlocker()
	{
		UIStateToggleBtn blockerBtn;
		
		// The blocker is shown only while my team is bowling.
		if(CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex)
		{
			blockerBtn = blocker.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
			blockerBtn.Hide(false);
		}
		else
		{
			blockerBtn = blocker.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
			blockerBtn.Hide(true);
		}
	}
	
	public virtual void ActivateBowlingControls()
	{
		GameModel.instance._previewView.hideBtns(true);//makes Preview SHots button t invisible
		ResetSpeedOMeter();
		action = 0;
		
		// Spin bowlers (type 0) get no angle step, so the angle pieces are hidden.
		if(CONTROLLER.BowlerType == 0)//spin
		{
			FadeOutAngle();
		}
		else
		{
			FadeInAngle();
		}
		
		// My team batting means the speed is chosen at random and locked at once.
		if(CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
		{
			CalculateBowlingSpeed();//random
		}
		else
		{
			counter = 1;
			if (tutorialOn == true)
				tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(1));
			// First step after 0.1 s, then one step every 0.05 s (20 per second) until LockSpeed
			// cancels it.
			InvokeRepeating("AnimateSpeedOMeter", 0.1f, 0.05f);
		}
	}
	
	public virtual void AnimateSpeedOMeter()
	{
		// With 5 segments: values 0..4 each show one segment, 5 then 6 change nothing, 6 sets
		// reachedMax; the drain hides segments 4 down to 1 and flips at 0. Segment 0 is never
		// hidden.
		if(currentSpeed <= SpeedMeter.Length && !reachedMax) 
		{
			//fill up the speedometer
			if(currentSpeed < SpeedMeter.Length && currentSpeed >= 0) 
			{
				SpeedMeter[currentSpeed].Hide(false);
			}
			currentSpeed++;
			if(currentSpeed > SpeedMeter.Length) 
			{
				reachedMax = true;
			}
		}
		else if(currentSpeed >= 1 && reachedMax == true) 
		{
			//decrease the speed
			if(currentSpeed < SpeedMeter.Length) 
			{
				SpeedMeter[currentSpeed].Hide(true);
			}
			currentSpeed--;
			if(currentSpeed < 1) 
			{
				reachedMax = false;
			}
		}
	}
	
	private void CalculateBowlingSpeed()
	{
		// Range with ints excludes the max: rand is 0..9, so 80% of the time speed is 0..Length-2
		// and the top segment can only come from the other 20%.
		int rand = UnityEngine.Random.Range(0, 10);
		int speed;
		if(rand < 8)
		{
			speed = UnityEngine.Random.Range(0, SpeedMeter.Length-1);
		}
		else
		{
			speed = UnityEngine.Random.Range(0, SpeedMeter.Length);
		}

		for(int i=0; i<SpeedMeter.Length; i++)
		{
			// Shows segments 0..speed and hides the rest, matching the locked value.
			if(speed < i)
			{
				SpeedMeter[i].Hide(true);
			}
			else
			{
				SpeedMeter[i].Hide(false);
			}
		}

		currentSpeed = speed;
		LockSpeed();
	}

	public virtual void LockSpeed()
	{
		tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(4));
		action = 1;
		// Phase 2 (angle) for pace types 1 and 2, phase 3 otherwise; Update reads it for tutorial
		// replay.
		if(CONTROLLER.BowlerType == 1 || CONTROLLER.BowlerType == 2)
		{
			counter = 2;
		}
		else
		{
			counter = 3;
		}
		// Taken from the animation, so this can lie anywhere from 0 to SpeedMeter.Length + 1.
		CONTROLLER.BowlingSpeed =  currentSpeed;
		
		if(IsInvoking("AnimateSpeedOMeter") == true)
		{
			CancelInvoke("AnimateSpeedOMeter");
		}
		
		// Spin sends the data now; pace sends it later from LockAngle.
		if(CONTROLLER.BowlerType == 0)//spin
		{
			GameModel.instance.SendBowlingDatasToGame();
		}
		else if((CONTROLLER.BowlerType == 1 && CONTROLLER.BowlerHand == "right") || (CONTROLLER.BowlerType == 2 && CONTROLLER.BowlerHand == "left"))//right handed pace bowler, 2 - not right
		{
			endAngle = -60;
			InitAngleOMeter();
			if(CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex && tutorialOn == true)
			{
				tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(2));
			}
		}
		else if((CONTROLLER.BowlerType == 2 && CONTROLLER.BowlerHand == "right") || (CONTROLLER.BowlerType == 1 && CONTROLLER.BowlerHand == "left"))//left handed pace bowler
		{
			endAngle = 60;
			InitAngleOMeter();
			if(CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex && tutorialOn == true)
			{
				tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(2));
			}
		}
		GameModel.instance._previewView.hideBtns(false); //makes Preview SHots button t visible
		
		//Z rotation Arrow From 0..60 ,Lock on 0, -60 degrees
		//Z rotation Arrow From 0..-60 ,Lock on 0, 60 degrees
		
	}
	
	public virtual void InitAngleOMeter()
	{
		if(CONTROLLER.BattingTeamIndex == CONTROLLER.myTeamIndex)
		{
			CalculateBowlingAngle();
		}
		else
		{
			Hashtable hash = new Hashtable();
			// Swings the arrow to endAngle in 0.5 s, then RotateToOpp brings it back to 0 and
			// calls this again, looping until LockAngle stops the tween.
			hash.Add("rotation", new Vector3(0, 0, endAngle));
			hash.Add("islocal", true);
			hash.Add("time", 0.5f);
			hash.Add("oncomplete", "RotateToOpp");
			hash.Add("oncompletetarget", this.gameObject);
			
			iTween.RotateTo(ArrowHolder, hash);
		}
	}
	
	public virtual void RotateToOpp()
	{
		Hashtable hash = new Hashtable();
		hash.Add("rotation", new Vector3(0, 0, 0));
		hash.Add("islocal", true);
		hash.Add("time", 0.5f);
		hash.Add("oncomplete", "InitAngleOMeter");
		hash.Add("oncompletetarget", this.gameObject);
		
		iTween.RotateTo(ArrowHolder, hash);
	}
	
	private void CalculateBowlingAngle()
	{
		// An integer between 0 and endAngle, so the random side matches the bowler.
		int angle = UnityEngine.Random.Range(0, endAngle);
		
		ArrowHolder.transform.eulerAngles = new Vector3(0, 0, angle);
		
		LockAngle();
	}
	
	public virtual void LockAngle()
	{
		action = 2;
		
		// Stopped first so the angle read below is where the swing was locked.
		iTween.Stop(ArrowHolder);
		
		// eulerAngles reports 0..360, so a swing to -60 reads back as 300.
		float midZ = ArrowHolder.transform.eulerAngles.z;
		
		// Folds the negative side back: 300 becomes 60 and 330 becomes 30.
		if(midZ >= 300)
		{
			midZ = 360 - midZ;
		}
		
		// Equals |z| / 6: 60 gives 10 and 30 gives 5, so either side maps onto 0..10.
		CONTROLLER.BowlingAngle = ((Mathf.Abs(midZ * 100)/60)/10);
		
		GameModel.instance.SendBowlingDatasToGame();
	}
	
	private void FadeOutAngle()
	{
		// Only renderers are switched off; the objects stay active.
		BaseObject[0].renderer.enabled = false;
		BaseObject[1].renderer.enabled = false;
		Arrow.gameObject.renderer.enabled = false;
	}
	
	private void FadeInAngle()
	{
		BaseObject[0].renderer.enabled = true;
		BaseObject[1].renderer.enabled = true;
		Arrow.gameObject.renderer.enabled = true;
	}
	
	public virtual void ResetSpeedOMeter()
	{
		Vector3 angles = ArrowHolder.transform.localEulerAngles;
		angles.z = 0;
		ArrowHolder.transform.localEulerAngles = angles;
		reachedMax = false;
		currentSpeed = 0;

		// Starts at 1, so segment 0 keeps its state and speed 0 still shows one segment.
		for(int i = 1; i<SpeedMeter.Length; i++)
		{
			SpeedMeter[i].Hide(true);
		}
	}
	
	public virtual void Hide(bool b)
	{
		if(b == true)
		{
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		}
		else
		{
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
			// Mirrors across the screen centre: with width 1024, top width 200 and TopLayer x 50,
			// 512 - 100 + 50 - 10 = 452, so the view sits at -452 and the blocker at +452.
			float x = -(Screen.width/2 - (topStateToggleBtn.width/2) + TopLayer.transform.localPosition.x - 10);
			Vector3 pos = gameObject.transform.localPosition;
			pos.x = x;
			gameObject.transform.localPosition = pos;
	
			//block
			float z = Screen.width/2 - (topStateToggleBtn.width/2) + TopLayer.transform.localPosition.x - 10;
			Vector3 blockerPos = blocker.gameObject.transform.localPosition;
			blockerPos.x = z;
			blocker.gameObject.transform.localPosition = blockerPos;
		}
	}
	
	//TutorialOn
	public virtual void BowlingTutorialOn()
	{
		tutorialOn = true;
	}
	
	public virtual void BowlingTutorialOff()
	{
		tutorialOn = false;
		// Only ResetTutorialVars clears GCFlag again.
		GCFlag = true;
	}
	
	public virtual void PositionTutorial()
	{
		counter = 3;
	}
	
	public virtual void Update()
	{
		// Tutorial handling runs only while my team is bowling.
		if(CONTROLLER.BowlingTeamIndex == CONTROLLER.myTeamIndex)
		{
			GCballReleased = GC.ballReleased;
			GCcounter = GC.counter;
			//0.SpeedOMeter if false hide tutorial
			if(tutorialOn == false)
			{
				// Runs every frame while off, restarting step 4 and arming mainFlag for a replay.
				tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(4));
				mainFlag = 1;
			}
			//true tutorail
			else if(tutorialOn==true)
			{
				// Replays the step for the current phase once, unless the ball is already
				// released, then disarms.
				if(mainFlag == 1)
				{
					//3. SpeedOMeter Tutorial
					if(counter == 1 && GCballReleased == false)
					{
						tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(1));
						counter = 4;
					}
					//3. AngleOMeter Tutorial
					if(counter == 2 && GCballReleased == false)
					{
						tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(2));
						counter = 5;
					}
					//null(0) PositionTutorial
					if(counter == 3 && GCballReleased == false)
					{
						tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(3));
						counter = 6;
					}
					mainFlag = 0;
				}
				
				// Maps 4, 5, 6 back to 1, 2, 3 in the same pass, so they only stop a second replay
				// within one frame.
				if(counter == 4 && tutorialOn == true)
				{
					counter = 1;
				}
				else if(counter == 5 && tutorialOn == true)
				{
					counter = 2;
				}
				else if(counter == 6 && tutorialOn == true)
				{
					counter = 3;
				}

				// Once the ball is out, step 4 is started every frame.
				if(GCballReleased == true)
				{
					tutorialAnimation.StartCoroutine(tutorialAnimation.BowlingTut(4));
				}
			}
		}
	}
	
	public virtual void ResetTutorialVars()
	{
		// Clears phase and flags between deliveries; counter 0 matches no replay step.
		mainFlag = 0;
		GCFlag = false;
		counter = 0;
	}
}
