/*
 * Lays out and animates tutorial hint panels for the bowling and batting controls, plus a switch
 * that turns the tutorial on or off. Awake shows the view and looks up the ball's GroundController
 * and the bowling controls' BowlControlView. Start then scales every background, key icon and
 * caption by CONTROLLER.MinScaleRatio, places each hint panel from the screen size, and fills in
 * the caption strings. BowlingTut and BattingTut are coroutines driven by an action number. Each
 * sends the panel that is out back to the spot it recorded, slides the panel for the new step in
 * with iTween, and uses flag or flag2 to remember which panel is out. The off switch's toggle
 * callback and Update keep the toggle's On/Off state in step with the tutorial calls and
 * CONTROLLER.TutorialMode.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialModeView : MonoBehaviour {
	/// <summary>
	/// Background panels for the three bowling hints and three batting hints; PageLayout scales
	/// them and turns their input off, so they only display.
	/// </summary>
	public UIStateToggleBtn BGBowlingSpeed;
	
	public UIStateToggleBtn BGBowlingSpin;
	
	public UIStateToggleBtn BGBowlingPosition;
	
	public UIStateToggleBtn BGBattingPosition;
	
	public UIStateToggleBtn BGBattingAngle;
	
	public UIStateToggleBtn BGBattingRun;
	
	/// <summary>
	/// Key-icon buttons drawn on the hints; they are scaled like the backgrounds and also made
	/// non-interactive.
	/// </summary>
	public UIStateToggleBtn SkeySpeed;
	
	public UIStateToggleBtn SkeySpin;
	
	public UIStateToggleBtn DpadkeyPosition;
	
	public UIStateToggleBtn LeftArrowKey;
	
	public UIStateToggleBtn RightArrowKey;
	
	public UIStateToggleBtn SkeyAngle;
	
	public UIStateToggleBtn AkeyAngle;
	
	public UIStateToggleBtn DpadkeyAngle;
	
	public UIStateToggleBtn DkeyRun;
	
	/// <summary>
	/// The only toggle left interactive: offButtonMethod reads its state number to switch the
	/// tutorial off or on, and Update rewrites its state from CONTROLLER.TutorialMode.
	/// </summary>
	public UIStateToggleBtn TutorialOffBG;
	
	/// <summary>
	/// Caption texts; PageLayout scales their character size and offset, and TxtMethod sets their
	/// strings.
	/// </summary>
	public SpriteText PositionTxt1;
	
	public SpriteText PositionTxt2;
	
	public SpriteText SpeedTxt1;
	
	public SpriteText SpeedTxt2;
	
	public SpriteText SpinTxt1;
	
	public SpriteText SpinTxt2;
	
	public SpriteText AngleTxt1;
	
	public SpriteText AngleTxt2;
	
	public SpriteText AngleTxt3;
	
	public SpriteText BattingPositionTxt1;
	
	public SpriteText RunTxt1;
	
	/// <summary>
	/// Movable roots of the three bowling hints; PageLayout sets their world position and
	/// BowlingTut tweens them in and out along x.
	/// </summary>
	public GameObject MovementHandleSpeed;
	
	public GameObject MovementHandleSpin;
	
	public GameObject MovementHandlePosition;
	
	/// <summary>
	/// Movable roots of the three batting hints; BattingTut tweens them in and out along y.
	/// </summary>
	public GameObject Bat_MovementHandlePosition;
	
	public GameObject Bat_MovementHandleAngle;
	
	public GameObject Bat_MovementHandleRun;
	
	/// <summary>
	/// The visible off switch; case 1 of either coroutine slides it in from where PageLayout parked
	/// it.
	/// </summary>
	public GameObject TutorialOffSwitch;
	
	public float TempPos;
	
	/// <summary>
	/// Scratch tween target shared by both coroutines; each copies a handle's current position and
	/// changes only x (bowling) or y (batting).
	/// </summary>
	public Vector3 newPos;
	
	/// <summary>
	/// Tween target for the off switch.
	/// </summary>
	public Vector3 newPos2;
	
	/// <summary>
	/// Spots the speed, spin and position handles return to. Each is captured only when its handle
	/// sits exactly at its parked x, so a call made while the panel is out or mid-slide keeps the
	/// earlier value.
	/// </summary>
	public Vector3 oldPos1;
	
	public Vector3 oldPos2;
	
	public Vector3 oldPos3;
	
	/// <summary>
	/// Spots the batting handles return to, read from the handle's position each time its step
	/// starts.
	/// </summary>
	public Vector3 oldPos4;
	
	public Vector3 oldPos5;
	
	public Vector3 oldPos6;
	
	/// <summary>
	/// Which bowling panel is out: 1 speed, 2 spin, 3 position, and 4 after the position panel was
	/// sent back; BowlingTut reads it to decide what to retract.
	/// </summary>
	public int flag;
	
	/// <summary>
	/// Which batting panel is out: 1 position, 2 angle, 3 run; set as each slides in.
	/// </summary>
	public int flag2;
	
	/// <summary>
	/// Current x and parked x of the matching bowling handle, compared with exact float equality in
	/// BowlingTut.
	/// </summary>
	private float position1;
	
	private float position2;
	
	private float position3;
	
	private float handle1;
	
	private float handle2;
	
	private float handle3;
	
	/// <summary>
	/// Resolved in Awake; BCV receives the bowling tutorial on/off calls in offButtonMethod.
	/// </summary>
	private GroundController GC;
	
	private BowlControlView BCV;
	
	private GameObject GCGO;
	
	private GameObject BCVGO;
	
	
	/// <summary>
	/// Shows the view at once with Hide(false), then resolves both scene objects by exact name or
	/// path; a rename makes GetComponent run on null and throw.
	/// </summary>
	protected virtual void Awake ()
	{
		this.Hide (false);
		this.GCGO = GameObject.Find ("Ball");
		this.GC = (GroundController)this.GCGO.GetComponent ("GroundController");
		this.BCVGO = GameObject.Find ("UIContainer/05_BowlingControls");
		this.BCV = (BowlControlView)this.BCVGO.GetComponent ("BowlControlView");
	}
	
	
	/// <summary>
	/// Scales and places everything once, then sets the captions. Running PageLayout a second time
	/// would scale again, because each step multiplies the current size and offset by the ratio.
	/// </summary>
	protected virtual void Start ()
	{
		this.PageLayout ();
		this.TxtMethod ();
	}
	
	
	/// <summary>
	/// Every background, icon and caption gets the same treatment: width, height and local x and y
	/// are each multiplied by CONTROLLER.MinScaleRatio. With a ratio of 0.5, a 200x80 background at
	/// local (300, -120) becomes 100x40 at (150, -60).
	/// </summary>
	private void PageLayout ()
	{
		UIStateToggleBtn btn = null;
		UIStateToggleBtn offBtn = null;
		float scaledWidth = 0f;
		float scaledHeight = 0f;
		int charSize = 0;
		// The toggle component is fetched for sizing and enabling, while the field's own transform
		// is used for the position.
		btn = (UIStateToggleBtn)this.BGBowlingSpeed.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float speedBgX = this.BGBowlingSpeed.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		Vector3 localPosition = this.BGBowlingSpeed.transform.localPosition;
		localPosition.x = speedBgX;
		this.BGBowlingSpeed.transform.localPosition = localPosition;
		float speedBgY = this.BGBowlingSpeed.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBowlingSpeed.transform.localPosition;
		localPosition.y = speedBgY;
		this.BGBowlingSpeed.transform.localPosition = localPosition;
		// Backgrounds only display; with controlIsEnabled off they take no taps.
		btn.controlIsEnabled = false;
		btn = (UIStateToggleBtn)this.BGBowlingSpin.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float spinBgX = this.BGBowlingSpin.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBowlingSpin.transform.localPosition;
		localPosition.x = spinBgX;
		this.BGBowlingSpin.transform.localPosition = localPosition;
		float spinBgY = this.BGBowlingSpin.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBowlingSpin.transform.localPosition;
		localPosition.y = spinBgY;
		this.BGBowlingSpin.transform.localPosition = localPosition;
		btn.controlIsEnabled = false;
		btn = (UIStateToggleBtn)this.BGBowlingPosition.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float bowlPosBgX = this.BGBowlingPosition.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBowlingPosition.transform.localPosition;
		localPosition.x = bowlPosBgX;
		this.BGBowlingPosition.transform.localPosition = localPosition;
		float bowlPosBgY = this.BGBowlingPosition.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBowlingPosition.transform.localPosition;
		localPosition.y = bowlPosBgY;
		this.BGBowlingPosition.transform.localPosition = localPosition;
		btn.controlIsEnabled = false;
		btn = (UIStateToggleBtn)this.BGBattingPosition.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float batPosBgX = this.BGBattingPosition.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingPosition.transform.localPosition;
		localPosition.x = batPosBgX;
		this.BGBattingPosition.transform.localPosition = localPosition;
		float batPosBgY = this.BGBattingPosition.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingPosition.transform.localPosition;
		localPosition.y = batPosBgY;
		this.BGBattingPosition.transform.localPosition = localPosition;
		btn.controlIsEnabled = false;
		btn = (UIStateToggleBtn)this.BGBattingAngle.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float batAngleBgX = this.BGBattingAngle.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingAngle.transform.localPosition;
		localPosition.x = batAngleBgX;
		this.BGBattingAngle.transform.localPosition = localPosition;
		float batAngleBgY = this.BGBattingAngle.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingAngle.transform.localPosition;
		localPosition.y = batAngleBgY;
		this.BGBattingAngle.transform.localPosition = localPosition;
		btn.controlIsEnabled = false;
		btn = (UIStateToggleBtn)this.BGBattingRun.GetComponent ("UIStateToggleBtn");
		scaledWidth = btn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = btn.height * CONTROLLER.MinScaleRatio;
		btn.SetSize (scaledWidth, scaledHeight);
		float batRunBgX = this.BGBattingRun.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingRun.transform.localPosition;
		localPosition.x = batRunBgX;
		this.BGBattingRun.transform.localPosition = localPosition;
		float batRunBgY = this.BGBattingRun.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BGBattingRun.transform.localPosition;
		localPosition.y = batRunBgY;
		this.BGBattingRun.transform.localPosition = localPosition;
		btn.controlIsEnabled = false;
		// Unlike the hint backgrounds, the off toggle stays enabled and sends value changes to
		// offButtonMethod.
		offBtn = (UIStateToggleBtn)this.TutorialOffBG.GetComponent ("UIStateToggleBtn");
		scaledWidth = offBtn.width * CONTROLLER.MinScaleRatio;
		scaledHeight = offBtn.height * CONTROLLER.MinScaleRatio;
		offBtn.SetSize (scaledWidth, scaledHeight);
		float offBgX = this.TutorialOffBG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.TutorialOffBG.transform.localPosition;
		localPosition.x = offBgX;
		this.TutorialOffBG.transform.localPosition = localPosition;
		float offBgY = this.TutorialOffBG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.TutorialOffBG.transform.localPosition;
		localPosition.y = offBgY;
		this.TutorialOffBG.transform.localPosition = localPosition;
		offBtn.controlIsEnabled = true;
		offBtn.SetValueChangedDelegate (new EZValueChangedDelegate (this.offButtonMethod));
		// Hidden right after setup, with its callback still registered; no method in this class
		// shows it again.
		offBtn.Hide (true);
		// Key icons get the same scaling and are all disabled; they are used directly as toggles
		// rather than through GetComponent.
		scaledWidth = this.SkeySpeed.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.SkeySpeed.height * CONTROLLER.MinScaleRatio;
		this.SkeySpeed.SetSize (scaledWidth, scaledHeight);
		float skeySpeedX = this.SkeySpeed.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeySpeed.gameObject.transform.localPosition;
		localPosition.x = skeySpeedX;
		this.SkeySpeed.gameObject.transform.localPosition = localPosition;
		float skeySpeedY = this.SkeySpeed.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeySpeed.gameObject.transform.localPosition;
		localPosition.y = skeySpeedY;
		this.SkeySpeed.gameObject.transform.localPosition = localPosition;
		this.SkeySpeed.controlIsEnabled = false;
		scaledWidth = this.SkeySpin.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.SkeySpin.height * CONTROLLER.MinScaleRatio;
		this.SkeySpin.SetSize (scaledWidth, scaledHeight);
		float skeySpinX = this.SkeySpin.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeySpin.gameObject.transform.localPosition;
		localPosition.x = skeySpinX;
		this.SkeySpin.gameObject.transform.localPosition = localPosition;
		float skeySpinY = this.SkeySpin.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeySpin.gameObject.transform.localPosition;
		localPosition.y = skeySpinY;
		this.SkeySpin.gameObject.transform.localPosition = localPosition;
		this.SkeySpin.controlIsEnabled = false;
		scaledWidth = this.DpadkeyPosition.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.DpadkeyPosition.height * CONTROLLER.MinScaleRatio;
		this.DpadkeyPosition.SetSize (scaledWidth, scaledHeight);
		float dpadPosX = this.DpadkeyPosition.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.DpadkeyPosition.gameObject.transform.localPosition;
		localPosition.x = dpadPosX;
		this.DpadkeyPosition.gameObject.transform.localPosition = localPosition;
		float dpadPosY = this.DpadkeyPosition.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.DpadkeyPosition.gameObject.transform.localPosition;
		localPosition.y = dpadPosY;
		this.DpadkeyPosition.gameObject.transform.localPosition = localPosition;
		this.DpadkeyPosition.controlIsEnabled = false;
		scaledWidth = this.LeftArrowKey.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.LeftArrowKey.height * CONTROLLER.MinScaleRatio;
		this.LeftArrowKey.SetSize (scaledWidth, scaledHeight);
		float leftArrowX = this.LeftArrowKey.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.LeftArrowKey.gameObject.transform.localPosition;
		localPosition.x = leftArrowX;
		this.LeftArrowKey.gameObject.transform.localPosition = localPosition;
		float leftArrowY = this.LeftArrowKey.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.LeftArrowKey.gameObject.transform.localPosition;
		localPosition.y = leftArrowY;
		this.LeftArrowKey.gameObject.transform.localPosition = localPosition;
		this.LeftArrowKey.controlIsEnabled = false;
		scaledWidth = this.RightArrowKey.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.RightArrowKey.height * CONTROLLER.MinScaleRatio;
		this.RightArrowKey.SetSize (scaledWidth, scaledHeight);
		float rightArrowX = this.RightArrowKey.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.RightArrowKey.gameObject.transform.localPosition;
		localPosition.x = rightArrowX;
		this.RightArrowKey.gameObject.transform.localPosition = localPosition;
		float rightArrowY = this.RightArrowKey.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.RightArrowKey.gameObject.transform.localPosition;
		localPosition.y = rightArrowY;
		this.RightArrowKey.gameObject.transform.localPosition = localPosition;
		this.RightArrowKey.controlIsEnabled = false;
		scaledWidth = this.DpadkeyAngle.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.DpadkeyAngle.height * CONTROLLER.MinScaleRatio;
		this.DpadkeyAngle.SetSize (scaledWidth, scaledHeight);
		float dpadAngleX = this.DpadkeyAngle.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.DpadkeyAngle.gameObject.transform.localPosition;
		localPosition.x = dpadAngleX;
		this.DpadkeyAngle.gameObject.transform.localPosition = localPosition;
		float dpadAngleY = this.DpadkeyAngle.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.DpadkeyAngle.gameObject.transform.localPosition;
		localPosition.y = dpadAngleY;
		this.DpadkeyAngle.gameObject.transform.localPosition = localPosition;
		this.DpadkeyAngle.controlIsEnabled = false;
		scaledWidth = this.SkeyAngle.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.SkeyAngle.height * CONTROLLER.MinScaleRatio;
		this.SkeyAngle.SetSize (scaledWidth, scaledHeight);
		float skeyAngleX = this.SkeyAngle.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeyAngle.gameObject.transform.localPosition;
		localPosition.x = skeyAngleX;
		this.SkeyAngle.gameObject.transform.localPosition = localPosition;
		float skeyAngleY = this.SkeyAngle.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SkeyAngle.gameObject.transform.localPosition;
		localPosition.y = skeyAngleY;
		this.SkeyAngle.gameObject.transform.localPosition = localPosition;
		this.SkeyAngle.controlIsEnabled = false;
		scaledWidth = this.AkeyAngle.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.AkeyAngle.height * CONTROLLER.MinScaleRatio;
		this.AkeyAngle.SetSize (scaledWidth, scaledHeight);
		float akeyAngleX = this.AkeyAngle.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.AkeyAngle.gameObject.transform.localPosition;
		localPosition.x = akeyAngleX;
		this.AkeyAngle.gameObject.transform.localPosition = localPosition;
		float akeyAngleY = this.AkeyAngle.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.AkeyAngle.gameObject.transform.localPosition;
		localPosition.y = akeyAngleY;
		this.AkeyAngle.gameObject.transform.localPosition = localPosition;
		this.AkeyAngle.controlIsEnabled = false;
		scaledWidth = this.DkeyRun.width * CONTROLLER.MinScaleRatio;
		scaledHeight = this.DkeyRun.height * CONTROLLER.MinScaleRatio;
		this.DkeyRun.SetSize (scaledWidth, scaledHeight);
		float dkeyRunX = this.DkeyRun.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.DkeyRun.gameObject.transform.localPosition;
		localPosition.x = dkeyRunX;
		this.DkeyRun.gameObject.transform.localPosition = localPosition;
		float dkeyRunY = this.DkeyRun.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.DkeyRun.gameObject.transform.localPosition;
		localPosition.y = dkeyRunY;
		this.DkeyRun.gameObject.transform.localPosition = localPosition;
		this.DkeyRun.controlIsEnabled = false;
		// Handles are placed by world position from the screen size. (0 - Screen.width) / 2 is
		// integer division, which truncates toward zero, so a width of 1281 gives -640. With width
		// 1280 and a 200-wide panel, x = -640 - 100 = -740, half a panel past the left edge when
		// the origin is the screen centre.
		float speedHandleX = (0 - Screen.width) / 2 - this.BGBowlingSpeed.width / 2f;
		localPosition = this.MovementHandleSpeed.gameObject.transform.position;
		localPosition.x = speedHandleX;
		this.MovementHandleSpeed.gameObject.transform.position = localPosition;
		// Reduces to Screen.height/2 - panelHeight/2 - 20. With height 720 and a 100-high panel:
		// -360 + (720 - 70) = 290, so the panel's top is 20 below the top edge.
		float speedHandleY = (0 - Screen.height) / 2 + (Screen.height - (this.BGBowlingSpeed.height / 2f + 20f));
		localPosition = this.MovementHandleSpeed.gameObject.transform.position;
		localPosition.y = speedHandleY;
		this.MovementHandleSpeed.gameObject.transform.position = localPosition;
		float spinHandleX = (0 - Screen.width) / 2 - this.BGBowlingSpin.width / 2f;
		localPosition = this.MovementHandleSpin.gameObject.transform.position;
		localPosition.x = spinHandleX;
		this.MovementHandleSpin.gameObject.transform.position = localPosition;
		float spinHandleY = (0 - Screen.height) / 2 + (Screen.height - (this.BGBowlingSpin.height / 2f + 20f));
		localPosition = this.MovementHandleSpin.gameObject.transform.position;
		localPosition.y = spinHandleY;
		this.MovementHandleSpin.gameObject.transform.position = localPosition;
		float positionHandleX = (0 - Screen.width) / 2 - this.BGBowlingPosition.width / 2f;
		localPosition = this.MovementHandlePosition.gameObject.transform.position;
		localPosition.x = positionHandleX;
		this.MovementHandlePosition.gameObject.transform.position = localPosition;
		// Same as the speed and spin handles but with a 10 margin instead of 20.
		float positionHandleY = (0 - Screen.height) / 2 + (Screen.height - (this.BGBowlingPosition.height / 2f + 10f));
		localPosition = this.MovementHandlePosition.gameObject.transform.position;
		localPosition.y = positionHandleY;
		this.MovementHandlePosition.gameObject.transform.position = localPosition;
		// Batting panels start above the screen: y = Screen.height/2 + half the panel height, for
		// example 360 + 50 = 410 for height 720 and a 100-high panel.
		float batPositionHandleY = Screen.height / 2 + this.BGBattingPosition.height / 2f;
		localPosition = this.Bat_MovementHandlePosition.gameObject.transform.position;
		localPosition.y = batPositionHandleY;
		this.Bat_MovementHandlePosition.gameObject.transform.position = localPosition;
		// Reduces to -Screen.width/2 + panelWidth/2 + 50. Width 1280 and a 200-wide panel give 640
		// - (1280 - 150) = -490, putting the panel's left edge 50 in from the left.
		float batPositionHandleX = Screen.width / 2 - (Screen.width - (this.BGBattingPosition.width / 2f + 50f));
		localPosition = this.Bat_MovementHandlePosition.gameObject.transform.position;
		localPosition.x = batPositionHandleX;
		this.Bat_MovementHandlePosition.gameObject.transform.position = localPosition;
		float batAngleHandleY = Screen.height / 2 + this.BGBattingAngle.height / 2f;
		localPosition = this.Bat_MovementHandleAngle.gameObject.transform.position;
		localPosition.y = batAngleHandleY;
		this.Bat_MovementHandleAngle.gameObject.transform.position = localPosition;
		float batAngleHandleX = Screen.width / 2 - (Screen.width - (this.BGBattingAngle.width / 2f + 50f));
		localPosition = this.Bat_MovementHandleAngle.gameObject.transform.position;
		localPosition.x = batAngleHandleX;
		this.Bat_MovementHandleAngle.gameObject.transform.position = localPosition;
		float batRunHandleY = Screen.height / 2 + this.BGBattingRun.height / 2f;
		localPosition = this.Bat_MovementHandleRun.gameObject.transform.position;
		localPosition.y = batRunHandleY;
		this.Bat_MovementHandleRun.gameObject.transform.position = localPosition;
		// The run handle uses the panel's height with a 150 margin. Width 1280 and height 100 give
		// 640 - (1280 - 200) = -440.
		float batRunHandleX = Screen.width / 2 - (Screen.width - (this.BGBattingRun.height / 2f + 150f));
		localPosition = this.Bat_MovementHandleRun.gameObject.transform.position;
		localPosition.x = batRunHandleX;
		this.Bat_MovementHandleRun.gameObject.transform.position = localPosition;
		// Integer math puts the off switch 75 right of the right edge (715 for width 1280) until
		// case 1 of a coroutine slides it in.
		int offSwitchX = Screen.width / 2 + 75;
		localPosition = this.TutorialOffSwitch.gameObject.transform.position;
		localPosition.x = offSwitchX;
		this.TutorialOffSwitch.gameObject.transform.position = localPosition;
		// Equals -Screen.height/2 + 45, which is 45 above the bottom edge: height 720 gives 360 -
		// 675 = -315.
		int offSwitchY = Screen.height / 2 - (Screen.height - 45);
		localPosition = this.TutorialOffSwitch.gameObject.transform.position;
		localPosition.y = offSwitchY;
		this.TutorialOffSwitch.gameObject.transform.position = localPosition;
		// The scaled character size is cast to int, so the fraction is dropped: 25 at ratio 0.75
		// becomes 18.
		charSize = (int)(this.SpeedTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.SpeedTxt1.SetCharacterSize (charSize);
		float speedTxt1X = this.SpeedTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SpeedTxt1.gameObject.transform.localPosition;
		localPosition.x = speedTxt1X;
		this.SpeedTxt1.gameObject.transform.localPosition = localPosition;
		float speedTxt1Y = this.SpeedTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SpeedTxt1.gameObject.transform.localPosition;
		localPosition.y = speedTxt1Y;
		this.SpeedTxt1.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.SpeedTxt2.characterSize * CONTROLLER.MinScaleRatio);
		this.SpeedTxt2.SetCharacterSize (charSize);
		float speedTxt2X = this.SpeedTxt2.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SpeedTxt2.gameObject.transform.localPosition;
		localPosition.x = speedTxt2X;
		this.SpeedTxt2.gameObject.transform.localPosition = localPosition;
		float speedTxt2Y = this.SpeedTxt2.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SpeedTxt2.gameObject.transform.localPosition;
		localPosition.y = speedTxt2Y;
		this.SpeedTxt2.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.SpinTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.SpinTxt1.SetCharacterSize (charSize);
		float spinTxt1X = this.SpinTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SpinTxt1.gameObject.transform.localPosition;
		localPosition.x = spinTxt1X;
		this.SpinTxt1.gameObject.transform.localPosition = localPosition;
		float spinTxt1Y = this.SpinTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SpinTxt1.gameObject.transform.localPosition;
		localPosition.y = spinTxt1Y;
		this.SpinTxt1.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.SpinTxt2.characterSize * CONTROLLER.MinScaleRatio);
		this.SpinTxt2.SetCharacterSize (charSize);
		float spinTxt2X = this.SpinTxt2.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.SpinTxt2.gameObject.transform.localPosition;
		localPosition.x = spinTxt2X;
		this.SpinTxt2.gameObject.transform.localPosition = localPosition;
		float spinTxt2Y = this.SpinTxt2.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.SpinTxt2.gameObject.transform.localPosition;
		localPosition.y = spinTxt2Y;
		this.SpinTxt2.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.PositionTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.PositionTxt1.SetCharacterSize (charSize);
		float positionTxt1X = this.PositionTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.PositionTxt1.gameObject.transform.localPosition;
		localPosition.x = positionTxt1X;
		this.PositionTxt1.gameObject.transform.localPosition = localPosition;
		float positionTxt1Y = this.PositionTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.PositionTxt1.gameObject.transform.localPosition;
		localPosition.y = positionTxt1Y;
		this.PositionTxt1.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.PositionTxt2.characterSize * CONTROLLER.MinScaleRatio);
		this.PositionTxt2.SetCharacterSize (charSize);
		float positionTxt2X = this.PositionTxt2.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.PositionTxt2.gameObject.transform.localPosition;
		localPosition.x = positionTxt2X;
		this.PositionTxt2.gameObject.transform.localPosition = localPosition;
		float positionTxt2Y = this.PositionTxt2.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.PositionTxt2.gameObject.transform.localPosition;
		localPosition.y = positionTxt2Y;
		this.PositionTxt2.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.AngleTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.AngleTxt1.SetCharacterSize (charSize);
		float angleTxt1X = this.AngleTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt1.gameObject.transform.localPosition;
		localPosition.x = angleTxt1X;
		this.AngleTxt1.gameObject.transform.localPosition = localPosition;
		float angleTxt1Y = this.AngleTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt1.gameObject.transform.localPosition;
		localPosition.y = angleTxt1Y;
		this.AngleTxt1.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.AngleTxt2.characterSize * CONTROLLER.MinScaleRatio);
		this.AngleTxt2.SetCharacterSize (charSize);
		float angleTxt2X = this.AngleTxt2.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt2.gameObject.transform.localPosition;
		localPosition.x = angleTxt2X;
		this.AngleTxt2.gameObject.transform.localPosition = localPosition;
		float angleTxt2Y = this.AngleTxt2.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt2.gameObject.transform.localPosition;
		localPosition.y = angleTxt2Y;
		this.AngleTxt2.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.AngleTxt3.characterSize * CONTROLLER.MinScaleRatio);
		this.AngleTxt3.SetCharacterSize (charSize);
		float angleTxt3X = this.AngleTxt3.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt3.gameObject.transform.localPosition;
		localPosition.x = angleTxt3X;
		this.AngleTxt3.gameObject.transform.localPosition = localPosition;
		float angleTxt3Y = this.AngleTxt3.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.AngleTxt3.gameObject.transform.localPosition;
		localPosition.y = angleTxt3Y;
		this.AngleTxt3.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.BattingPositionTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.BattingPositionTxt1.SetCharacterSize (charSize);
		float battingPositionTxt1X = this.BattingPositionTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.BattingPositionTxt1.gameObject.transform.localPosition;
		localPosition.x = battingPositionTxt1X;
		this.BattingPositionTxt1.gameObject.transform.localPosition = localPosition;
		float battingPositionTxt1Y = this.BattingPositionTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.BattingPositionTxt1.gameObject.transform.localPosition;
		localPosition.y = battingPositionTxt1Y;
		this.BattingPositionTxt1.gameObject.transform.localPosition = localPosition;
		charSize = (int)(this.RunTxt1.characterSize * CONTROLLER.MinScaleRatio);
		this.RunTxt1.SetCharacterSize (charSize);
		float runTxt1X = this.RunTxt1.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		localPosition = this.RunTxt1.gameObject.transform.localPosition;
		localPosition.x = runTxt1X;
		this.RunTxt1.gameObject.transform.localPosition = localPosition;
		float runTxt1Y = this.RunTxt1.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		localPosition = this.RunTxt1.gameObject.transform.localPosition;
		localPosition.y = runTxt1Y;
		this.RunTxt1.gameObject.transform.localPosition = localPosition;
	}
	
	
	/// <summary>
	/// Only assigns fixed strings, so calling it again rewrites the same text. AngleTxt3 is
	/// cleared, and \n breaks the bowling-spot and batsman captions onto two lines.
	/// </summary>
	public virtual void TxtMethod ()
	{
		this.SpeedTxt1.Text = "To select 'speed'";
		this.SpeedTxt2.Text = "Tap to confirm";
		this.SpinTxt1.Text = "To select 'spin'";
		this.SpinTxt2.Text = "Tap to confirm";
		this.PositionTxt1.Text = "Select bowling spot";
		this.PositionTxt2.Text = "Drag the bowling spot \n by swiping your finger";
		this.AngleTxt1.Text = "Swipe in the direction of your shot";
		this.AngleTxt2.Text = "Tap for power";
		this.AngleTxt3.Text = string.Empty;
		this.BattingPositionTxt1.Text = "Swipe your finger left/right to \n position the batsman";
		this.RunTxt1.Text = "Tap to run";
	}
	
	
	/// <summary>
	/// A coroutine, so nothing runs unless it is started with StartCoroutine. Action 1 shows speed,
	/// 2 spin, 3 position, and 4 sends back whichever is out; 0 or any other value does nothing.
	/// Tweens take 0.1 s and the waits of 0.2 to 0.26 s outlast them. Overlapping runs share newPos
	/// and flag, so a second call during a wait sees the flag from before.
	/// </summary>
	public virtual IEnumerator BowlingTut (int TutorialAction)
	{
		switch (TutorialAction) {
		case 1:
			// Brings the off switch in to 110 scaled units left of the right edge: width 1280 at
			// ratio 0.5 gives 640 - 55 = 585.
			this.newPos2 = this.TutorialOffSwitch.transform.position;
			this.newPos2.x = Screen.width / 2 - 110f * CONTROLLER.MinScaleRatio;
			this.newPos2.y = this.TutorialOffSwitch.transform.position.y;
			this.newPos2.z = this.TutorialOffSwitch.transform.position.z;
			iTween.MoveTo (this.TutorialOffSwitch, this.newPos2, 0.1f);
			this.position1 = this.MovementHandleSpeed.transform.position.x;
			this.handle1 = (0 - Screen.width) / 2 - this.BGBowlingSpeed.width / 2f;
			// Records the return spot only when the handle is exactly parked, so repeating action
			// 1 while the panel is out keeps the parked spot rather than the shown one.
			if (this.position1 == this.handle1) {
				this.oldPos1.x = (0 - Screen.width) / 2 - this.BGBowlingSpeed.width / 2f;
				this.oldPos1.y = this.MovementHandleSpeed.transform.position.y;
				this.oldPos1.z = this.MovementHandleSpeed.transform.position.z;
			}
			this.newPos = this.MovementHandleSpeed.transform.position;
			// The shown x is -Screen.width/2 plus half the panel width, which puts the panel's
			// left edge on the screen's left edge: 1280 and 200 give -540.
			this.newPos.x = (0 - Screen.width) / 2 + this.BGBowlingSpeed.width / 2f;
			iTween.MoveTo (this.MovementHandleSpeed, this.newPos, 0.1f);
			yield return new WaitForSeconds (0.2f);
			// Set only after the wait, so a call that arrives within those 0.2 s still sees the
			// previous flag.
			this.flag = 1;
			break;
		case 2:
			// Sends the speed panel back, when it is out, before the spin panel comes in, so two
			// bowling panels are never shown at once.
			yield return new WaitForSeconds (0.2f);
			if (this.flag == 1) {
				iTween.MoveTo (this.MovementHandleSpeed, this.oldPos1, 0.1f);
				yield return new WaitForSeconds (0.2f);
			}
			this.position2 = this.MovementHandleSpin.transform.position.x;
			this.handle2 = (0 - Screen.width) / 2 - this.BGBowlingSpin.width / 2f;
			if (this.position2 == this.handle2) {
				this.oldPos2.x = (0 - Screen.width) / 2 - this.BGBowlingSpin.width / 2f;
				this.oldPos2.y = this.MovementHandleSpin.transform.position.y;
				this.oldPos2.z = this.MovementHandleSpin.transform.position.z;
			}
			this.newPos = this.MovementHandleSpin.transform.position;
			this.newPos.x = (0 - Screen.width) / 2 + this.BGBowlingSpin.width / 2f;
			iTween.MoveTo (this.MovementHandleSpin, this.newPos, 0.1f);
			yield return new WaitForSeconds (0.2f);
			this.flag = 2;
			break;
		case 3:
			// If flag is neither 1 nor 2, nothing is sent back before the position panel comes in.
			yield return new WaitForSeconds (0.2f);
			if (this.flag == 1) {
				iTween.MoveTo (this.MovementHandleSpeed, this.oldPos1, 0.1f);
				yield return new WaitForSeconds (0.26f);
			} else if (this.flag == 2) {
				iTween.MoveTo (this.MovementHandleSpin, this.oldPos2, 0.1f);
				yield return new WaitForSeconds (0.26f);
			}
			this.position3 = this.MovementHandlePosition.transform.position.x;
			this.handle3 = (0 - Screen.width) / 2 - this.BGBowlingPosition.width / 2f;
			if (this.position3 == this.handle3) {
				this.oldPos3.x = (0 - Screen.width) / 2 - this.BGBowlingPosition.width / 2f;
				this.oldPos3.y = this.MovementHandlePosition.transform.position.y;
				this.oldPos3.z = this.MovementHandlePosition.transform.position.z;
			}
			this.newPos = this.MovementHandlePosition.transform.position;
			this.newPos.x = (0 - Screen.width) / 2 + this.BGBowlingPosition.width / 2f;
			iTween.MoveTo (this.MovementHandlePosition, this.newPos, 0.1f);
			yield return new WaitForSeconds (0.2f);
			this.flag = 3;
			break;
		case 4:
			// No opening wait here, unlike cases 2 and 3.
			if (this.flag == 1) {
				iTween.MoveTo (this.MovementHandleSpeed, this.oldPos1, 0.1f);
				yield return new WaitForSeconds (0.25f);
			} else if (this.flag == 2) {
				iTween.MoveTo (this.MovementHandleSpin, this.oldPos2, 0.1f);
				yield return new WaitForSeconds (0.25f);
			} else if (this.flag == 3) {
				iTween.MoveTo (this.MovementHandlePosition, this.oldPos3, 0.1f);
				yield return new WaitForSeconds (0.25f);
				// Only the position branch moves flag on to 4; after the speed or spin panel is
				// sent back, flag keeps 1 or 2.
				this.flag = 4;
			}
			break;
		case 0:
			break;
		}
		yield break;
	}
	
	
	/// <summary>
	/// The same pattern for batting hints that drop from the top: 1 position, 2 angle, 3 run, and 4
	/// sends back whichever is out. Case 1 contains no yield, so it completes on the coroutine's
	/// first step.
	/// </summary>
	public virtual IEnumerator BattingTut (int TutorialAction)
	{
		switch (TutorialAction) {
		case 1:
			this.newPos2 = this.TutorialOffSwitch.transform.position;
			this.newPos2.x = Screen.width / 2 - 100f * CONTROLLER.MinScaleRatio;
			this.newPos2.y = this.TutorialOffSwitch.transform.position.y;
			this.newPos2.z = this.TutorialOffSwitch.transform.position.z;
			iTween.MoveTo (this.TutorialOffSwitch, this.newPos2, 0.1f);
			// The angle panel is sent back without a wait, so its retreat and the position panel's
			// entrance run together.
			if (this.flag2 == 2) {
				iTween.MoveTo (this.Bat_MovementHandleAngle, this.oldPos5, 0.1f);
			}
			// The return spot is read every time; calling action 1 while the panel is already
			// lowered stores the lowered spot.
			this.oldPos4 = this.Bat_MovementHandlePosition.transform.position;
			this.newPos = this.Bat_MovementHandlePosition.transform.position;
			// Lowers the panel so its centre sits 68 scaled units below the top edge: height 720
			// at ratio 1 gives 360 - 68 = 292.
			this.newPos.y = Screen.height / 2 - 68f * CONTROLLER.MinScaleRatio;
			iTween.MoveTo (this.Bat_MovementHandlePosition, this.newPos, 0.1f);
			this.flag2 = 1;
			break;
		case 2:
			if (this.flag2 == 1) {
				iTween.MoveTo (this.Bat_MovementHandlePosition, this.oldPos4, 0.1f);
				yield return new WaitForSeconds (0.26f);
			}
			this.oldPos5 = this.Bat_MovementHandleAngle.transform.position;
			this.newPos = this.Bat_MovementHandleAngle.transform.position;
			this.newPos.y = Screen.height / 2 - 68f * CONTROLLER.MinScaleRatio;
			iTween.MoveTo (this.Bat_MovementHandleAngle, this.newPos, 0.1f);
			this.flag2 = 2;
			break;
		case 3:
			if (this.flag2 == 2) {
				iTween.MoveTo (this.Bat_MovementHandleAngle, this.oldPos5, 0.1f);
				yield return new WaitForSeconds (0.26f);
			}
			this.oldPos6 = this.Bat_MovementHandleRun.transform.position;
			this.newPos = this.Bat_MovementHandleRun.transform.position;
			// The run panel stops 46 scaled units below the top instead of 68.
			this.newPos.y = Screen.height / 2 - 46f * CONTROLLER.MinScaleRatio;
			iTween.MoveTo (this.Bat_MovementHandleRun, this.newPos, 0.1f);
			this.flag2 = 3;
			break;
		case 4:
			// flag2 keeps its value after the panel is sent back, so a later action that tests it
			// will tween that panel to its stored spot again.
			if (this.flag2 == 1) {
				iTween.MoveTo (this.Bat_MovementHandlePosition, this.oldPos4, 0.1f);
				yield return new WaitForSeconds (0.26f);
			} else if (this.flag2 == 2) {
				iTween.MoveTo (this.Bat_MovementHandleAngle, this.oldPos5, 0.1f);
				yield return new WaitForSeconds (0.26f);
			} else if (this.flag2 == 3) {
				iTween.MoveTo (this.Bat_MovementHandleRun, this.oldPos6, 0.1f);
				yield return new WaitForSeconds (0.26f);
			}
			break;
		}
		yield break;
	}
	
	/// <summary>
	/// The toggle callback registered in PageLayout. State 1 turns the tutorial off through
	/// GroundController's shared instance and the bowling controls, then sets the toggle to Off;
	/// state 0 does the reverse and sets On.
	/// </summary>
	public virtual void offButtonMethod (IUIObject Control)
	{
		if (this.TutorialOffBG.StateNum == 1) {
			GroundController.instance.turnOffTutorial ();
			BCV.BowlingTutorialOff ();
			TutorialOffBG.SetToggleState ("Off");
		}
		// A separate if rather than else: it reads StateNum again, after the first block's
		// SetToggleState may have changed it.
		if (this.TutorialOffBG.StateNum == 0) {
			GroundController.instance.turnOnTutorial ();
			BCV.BowlingTutorialOn ();
			TutorialOffBG.SetToggleState ("On");
		}
	}
	
	
	/// <summary>
	/// Each frame it sets the toggle from CONTROLLER.TutorialMode: 1 gives On, 2 gives Off, and any
	/// other value leaves the toggle as it is.
	/// </summary>
	public virtual void Update ()
	{
		if (CONTROLLER.TutorialMode == 1)
			this.TutorialOffBG.SetToggleState ("On");
		if (CONTROLLER.TutorialMode == 2)
			this.TutorialOffBG.SetToggleState ("Off");
	}
	
	
	/// <summary>
	/// Shows or hides by moving the view rather than deactivating it: true moves it to
	/// CONTROLLER.HIDEPOS and false to CONTROLLER.SHOWPOS, both as local positions. Update and any
	/// running coroutines keep going while it is hidden.
	/// </summary>
	public virtual void Hide (bool @bool)
	{
		if (@bool == true) {
			this.gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		} else {
			this.gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		}
	}
	
	public virtual void Main ()
	{
	}
}
