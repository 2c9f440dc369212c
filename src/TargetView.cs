/*
 * Shows a between-innings panel with the player's team flag and name, the target to chase and one
 * button to continue. Awake moves the panel off screen. Start scales its parts by
 * CONTROLLER.MinScaleRatio and registers it with GameModel. Hide(false) fills in the target from
 * the batting team's score, then moves the panel on screen. Either button calls Continue, which
 * hides the panel and starts the next innings through GameModel.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetView : MonoBehaviour
{
	public GameObject TargetBG;

	public GameObject LogoBG;

	public UIStateToggleBtn LogoFlag;

	public SpriteText LogoText;

	public UIButton BatBtn;

	public UIButton BowlBtn;

	public SpriteText TargetTxt;

	protected virtual void Awake()
	{
		Hide(true);
	}

	protected virtual void Start()
	{
		// Layout runs before registering, so the panel is already scaled by the time GameModel can
		// reference it.
		PageLayout();
		GameModel.instance.SetTargetView(this);
	}

	private void PageLayout()
	{
		// Each element's size is multiplied by the ratio, and so are the x and y of its local
		// position; z is left as it is. At a ratio of 0.5, a 200 by 80 part placed at (100, -40)
		// becomes 100 by 40 at (50, -20).
		UIStateToggleBtn val = (UIStateToggleBtn)TargetBG.GetComponent(typeof(UIStateToggleBtn));
		float width = val.width * CONTROLLER.MinScaleRatio;
		float height = val.height * CONTROLLER.MinScaleRatio;
		val.SetSize(width, height);
		Vector3 localPosition = TargetBG.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		TargetBG.transform.localPosition = localPosition;
		localPosition = TargetBG.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		TargetBG.transform.localPosition = localPosition;
		val = (UIStateToggleBtn)LogoBG.GetComponent(typeof(UIStateToggleBtn));
		width = val.width * CONTROLLER.MinScaleRatio;
		height = val.height * CONTROLLER.MinScaleRatio;
		val.SetSize(width, height);
		localPosition = LogoBG.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = localPosition;
		localPosition = LogoBG.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = localPosition;
		width = LogoFlag.width * CONTROLLER.MinScaleRatio;
		height = LogoFlag.height * CONTROLLER.MinScaleRatio;
		LogoFlag.SetSize(width, height);
		localPosition = LogoFlag.gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = localPosition;
		localPosition = LogoFlag.gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		LogoFlag.gameObject.transform.localPosition = localPosition;
		// The flag stops working as a control, so its state changes only from code in
		// UpdateTarget.
		LogoFlag.controlIsEnabled = false;
		// Text size is truncated to a whole number after scaling, so 30 at a ratio of 0.75 becomes
		// 22, not 22.5.
		int textSize = (int)(LogoText.characterSize * CONTROLLER.MinScaleRatio);
		LogoText.SetCharacterSize(textSize);
		localPosition = LogoText.gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		LogoText.gameObject.transform.localPosition = localPosition;
		localPosition = LogoText.gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		LogoText.gameObject.transform.localPosition = localPosition;
		width = BatBtn.width * CONTROLLER.MinScaleRatio;
		height = BatBtn.height * CONTROLLER.MinScaleRatio;
		BatBtn.SetSize(width, height);
		localPosition = BatBtn.gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		BatBtn.gameObject.transform.localPosition = localPosition;
		localPosition = BatBtn.gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		BatBtn.gameObject.transform.localPosition = localPosition;
		// Both buttons share the Continue handler, and only one of them is visible at a time.
		BatBtn.SetValueChangedDelegate(Continue);
		width = BowlBtn.width * CONTROLLER.MinScaleRatio;
		height = BowlBtn.height * CONTROLLER.MinScaleRatio;
		BowlBtn.SetSize(width, height);
		localPosition = BowlBtn.gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		BowlBtn.gameObject.transform.localPosition = localPosition;
		localPosition = BowlBtn.gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		BowlBtn.gameObject.transform.localPosition = localPosition;
		BowlBtn.SetValueChangedDelegate(Continue);
		textSize = (int)(TargetTxt.characterSize * CONTROLLER.MinScaleRatio);
		TargetTxt.SetCharacterSize(textSize);
		localPosition = TargetTxt.gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		TargetTxt.gameObject.transform.localPosition = localPosition;
		localPosition = TargetTxt.gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		TargetTxt.gameObject.transform.localPosition = localPosition;
		// Target text stays blank until UpdateTarget writes it.
		TargetTxt.Text = string.Empty;
	}

	public virtual void UpdateTarget()
	{
		// The flag's state name is built from the team index, so index 3 selects "State 3".
		LogoFlag.SetToggleState("State " + CONTROLLER.myTeamIndex);
		LogoText.Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		// The target is one more than the batting team's score. A score of 150 gives 151.
		CONTROLLER.TargetToChase = CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + 1;
		// When the opponent has batted, the bat button is shown with their score. The text
		// subtracts one again, so it reads 150, not the target of 151. Otherwise the bowl button
		// is shown with the runs the opponent needs.
		if (CONTROLLER.BattingTeamIndex == CONTROLLER.opponentTeamIndex)
		{
			BatBtn.Hide(false);
			BowlBtn.Hide(true);
			TargetTxt.Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName + " Played their innings " + "\n" + "and managed to score a total of " + (CONTROLLER.TargetToChase - 1) + "\n" + "BEAT THEIR SCORE TO WIN";
		}
		else
		{
			BatBtn.Hide(true);
			BowlBtn.Hide(false);
			TargetTxt.Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName + " need " + CONTROLLER.TargetToChase + "\n" + "runs to win the match.";
		}
	}

	public virtual void Continue(IUIObject Control)
	{
		Hide(true);
		// The innings index is set before GameModel starts the new innings.
		CONTROLLER.currentInnings = 1;
		GameModel.instance.NewInnings();
	}

	public virtual void Hide(bool @bool)
	{
		// Hiding skips UpdateTarget. Awake relies on this, because it hides the panel before Start
		// has laid anything out.
		if (@bool == true)
		{
			this.gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			return;
		}
		// The text is refreshed on every show, so the panel always reflects the current scores.
		UpdateTarget();
		this.gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
}
