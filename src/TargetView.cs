using System;
using Boo.Lang.Runtime;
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
		// Starts hidden. Hiding skips UpdateTarget, so nothing reads team data before the match
		// has any.
		Hide(true);
	}

	protected virtual void Start()
	{
		// Layout must finish before the view is registered, so that any later show uses scaled
		// sizes.
		PageLayout();
		GameModel.instance.SetTargetView(this);
	}

	private void PageLayout()
	{
		UIStateToggleBtn val = default(UIStateToggleBtn);
		float num = default(float);
		float num2 = default(float);
		int num3 = default(int);
		val = (UIStateToggleBtn)TargetBG.GetComponent(typeof(UIStateToggleBtn));
		// Every element is resized by the same ratio as its position. A ratio of 1 leaves the
		// layout unchanged, and calling this twice would shrink it twice.
		num = val.width * CONTROLLER.MinScaleRatio;
		num2 = val.height * CONTROLLER.MinScaleRatio;
		((SpriteRoot)val).SetSize(num, num2);
		// Both position axes are scaled by the same ratio, so an element at (200, -100) moves to
		// (150, -75) at 0.75. The z value is left alone.
		Vector3 localPosition = TargetBG.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		TargetBG.transform.localPosition = localPosition;
		localPosition = TargetBG.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		TargetBG.transform.localPosition = localPosition;
		val = (UIStateToggleBtn)LogoBG.GetComponent(typeof(UIStateToggleBtn));
		num = val.width * CONTROLLER.MinScaleRatio;
		num2 = val.height * CONTROLLER.MinScaleRatio;
		((SpriteRoot)val).SetSize(num, num2);
		localPosition = LogoBG.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = localPosition;
		localPosition = LogoBG.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		LogoBG.transform.localPosition = localPosition;
		num = ((SpriteRoot)LogoFlag).width * CONTROLLER.MinScaleRatio;
		num2 = ((SpriteRoot)LogoFlag).height * CONTROLLER.MinScaleRatio;
		((SpriteRoot)LogoFlag).SetSize(num, num2);
		localPosition = ((Component)LogoFlag).gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		((Component)LogoFlag).gameObject.transform.localPosition = localPosition;
		localPosition = ((Component)LogoFlag).gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		((Component)LogoFlag).gameObject.transform.localPosition = localPosition;
		LogoFlag.controlIsEnabled = false;
		// Text size is truncated to a whole number after scaling, so 30 at a ratio of 0.75 becomes
		// 22, not 22.5. The checked cast throws on overflow.
		num3 = checked((int)(LogoText.characterSize * CONTROLLER.MinScaleRatio));
		LogoText.SetCharacterSize((float)num3);
		localPosition = ((Component)LogoText).gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		((Component)LogoText).gameObject.transform.localPosition = localPosition;
		localPosition = ((Component)LogoText).gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		((Component)LogoText).gameObject.transform.localPosition = localPosition;
		num = ((SpriteRoot)BatBtn).width * CONTROLLER.MinScaleRatio;
		num2 = ((SpriteRoot)BatBtn).height * CONTROLLER.MinScaleRatio;
		((SpriteRoot)BatBtn).SetSize(num, num2);
		localPosition = ((Component)BatBtn).gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		((Component)BatBtn).gameObject.transform.localPosition = localPosition;
		localPosition = ((Component)BatBtn).gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		((Component)BatBtn).gameObject.transform.localPosition = localPosition;
		((AutoSpriteControlBase)BatBtn).SetValueChangedDelegate(Continue);
		num = ((SpriteRoot)BowlBtn).width * CONTROLLER.MinScaleRatio;
		num2 = ((SpriteRoot)BowlBtn).height * CONTROLLER.MinScaleRatio;
		((SpriteRoot)BowlBtn).SetSize(num, num2);
		localPosition = ((Component)BowlBtn).gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		((Component)BowlBtn).gameObject.transform.localPosition = localPosition;
		localPosition = ((Component)BowlBtn).gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		((Component)BowlBtn).gameObject.transform.localPosition = localPosition;
		((AutoSpriteControlBase)BowlBtn).SetValueChangedDelegate(Continue);
		num3 = checked((int)(TargetTxt.characterSize * CONTROLLER.MinScaleRatio));
		TargetTxt.SetCharacterSize((float)num3);
		localPosition = ((Component)TargetTxt).gameObject.transform.localPosition;
		localPosition.x *= CONTROLLER.MinScaleRatio;
		((Component)TargetTxt).gameObject.transform.localPosition = localPosition;
		localPosition = ((Component)TargetTxt).gameObject.transform.localPosition;
		localPosition.y *= CONTROLLER.MinScaleRatio;
		((Component)TargetTxt).gameObject.transform.localPosition = localPosition;
		// Cleared here; UpdateTarget fills it in when the view is shown.
		TargetTxt.Text = string.Empty;
	}

	public virtual void UpdateTarget()
	{
		string text = default(string);
		// The flag's toggle state is picked by name from the player's team index, for example
		// "State 3".
		text = RuntimeServices.op_Addition("State ", (object)CONTROLLER.myTeamIndex);
		LogoFlag.SetToggleState(text);
		LogoText.Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		// Stores one more than the batting team's runs, so a score of 150 gives a target of 151.
		CONTROLLER.TargetToChase = checked(CONTROLLER.TeamList[CONTROLLER.BattingTeamIndex].currentMatchScores + 1);
		// When the opponent batted first, only the bat button is shown; otherwise only the bowl
		// button is shown. Both buttons call Continue either way.
		if (CONTROLLER.BattingTeamIndex == CONTROLLER.opponentTeamIndex)
		{
			((AutoSpriteControlBase)BatBtn).Hide(false);
			((AutoSpriteControlBase)BowlBtn).Hide(true);
			// The text subtracts the 1 back off to show the runs actually scored, so 151 shows as
			// 150.
			TargetTxt.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName, " Played their innings "), "\n"), "and managed to score a total of "), (object)checked(CONTROLLER.TargetToChase - 1)), "\n"), "BEAT THEIR SCORE TO WIN");
		}
		else
		{
			((AutoSpriteControlBase)BatBtn).Hide(true);
			((AutoSpriteControlBase)BowlBtn).Hide(false);
			TargetTxt.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName, " need "), (object)CONTROLLER.TargetToChase), "\n"), "runs to win the match.");
		}
	}

	public virtual void Continue(IUIObject Control)
	{
		Hide(true);
		// Sets the innings counter before NewInnings runs, so the new innings starts as the second
		// one.
		CONTROLLER.currentInnings = 1;
		GameModel.instance.NewInnings();
	}

	/// <summary>
	/// Passing true only moves the object off screen. Passing false refreshes the flag, name and
	/// target text first and then moves it to the show position.
	/// </summary>
	public virtual void Hide(bool @bool)
	{
		if (@bool == true)
		{
			((Component)this).gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			return;
		}
		UpdateTarget();
		((Component)this).gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
}
