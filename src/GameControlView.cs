/*
 * Pause overlay with a background and a continue button: Awake parks it at the hide position,
 * Start scales both elements by CONTROLLER.MinScaleRatio and registers with GameModel, and
 * pressing continue hides the overlay and unpauses the game through GameModel.
 */
using UnityEngine;

[System.Serializable]
public class GameControlView : MonoBehaviour
{
	public GameObject ControlBG;
	public UIButton ContinueBtn;

	protected void Awake()
	{
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}

	protected void Start()
	{
		PageLayout();
		GameModel.instance.SetGameControlView(this);
	}

	// UI layout
	public void PageLayout()
	{
		UIButton controlBG;
		float width;
		float height;
		controlBG = ControlBG.GetComponent("UIButton") as UIButton;
		width = controlBG.width * CONTROLLER.MinScaleRatio;
		height = controlBG.height * CONTROLLER.MinScaleRatio;
		controlBG.SetSize(width, height);
		// Disabled so the background does not respond as a button.
		controlBG.controlIsEnabled = false;

		width = ContinueBtn.width * CONTROLLER.MinScaleRatio;
		height = ContinueBtn.height * CONTROLLER.MinScaleRatio;
		ContinueBtn.SetSize(width, height);
		ContinueBtn.SetValueChangedDelegate(Continue);
		// Position is scaled along with size, so x=200 at ratio 0.5 becomes 100, and y is handled
		// the same way.
		float x = ContinueBtn.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		Vector3 v3 = ContinueBtn.gameObject.transform.localPosition;
		v3.x = x;
		ContinueBtn.gameObject.transform.localPosition = v3;

		float y = ContinueBtn.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		v3 = ContinueBtn.gameObject.transform.localPosition;
		v3.y = y;
		ContinueBtn.gameObject.transform.localPosition = v3;
	}

	public void Continue(IUIObject Control)
	{
		// Hides first, then GamePaused(false) resumes play.
		Hide(true);
		GameModel.instance.GamePaused(false);
	}

	public void Hide(bool @bool)
	{
		if (@bool == true)
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		else
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
}
