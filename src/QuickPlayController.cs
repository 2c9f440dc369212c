/*
 * Steps the quick play choices with arrow buttons, and each button's Data picks which value moves:
 * 0 for own team, 1 for opponent, 2 for overs. After a press, the menu model refreshes the screen.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class QuickPlayController
{
	public QuickPlayController()
	{
	}

	public virtual void LeftArrowSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0))
		{
			CONTROLLER.myTeamIndex--;
			// When a step lands on the opponent's index, one more step is taken so both teams stay
			// apart. For example, with mine 3 and opponent 2, a left press gives 2 and then 1.
			if (CONTROLLER.myTeamIndex == CONTROLLER.opponentTeamIndex) CONTROLLER.myTeamIndex--;
		}
		else if (RuntimeServices.EqualityOperator(button.Data, 1))
		{
			CONTROLLER.opponentTeamIndex--;
			if (CONTROLLER.myTeamIndex == CONTROLLER.opponentTeamIndex) CONTROLLER.opponentTeamIndex--;
		}
		else if (RuntimeServices.EqualityOperator(button.Data, 2)) CONTROLLER.oversSelectedIndex--;
		// Runs on every press, even when the sender is not a UIButton or Data matches no case.
		MenuModel.instance.UpdateQuickPlay();
	}

	public virtual void RightArrowSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0))
		{
			CONTROLLER.myTeamIndex++;
			if (CONTROLLER.myTeamIndex == CONTROLLER.opponentTeamIndex) CONTROLLER.myTeamIndex++;
		}
		else if (RuntimeServices.EqualityOperator(button.Data, 1))
		{
			CONTROLLER.opponentTeamIndex++;
			// This does the same skip for the opponent, stepping past my team's index.
			if (CONTROLLER.myTeamIndex == CONTROLLER.opponentTeamIndex) CONTROLLER.opponentTeamIndex++;
		}
		else if (RuntimeServices.EqualityOperator(button.Data, 2)) CONTROLLER.oversSelectedIndex++;
		MenuModel.instance.UpdateQuickPlay();
	}

	public virtual void Back()
	{
		MenuModel.instance.BackFromQuickPlay();
	}

	public virtual void Continue()
	{
		MenuModel.instance.ContinueFromQuickPlay();
	}

	public virtual void Main()
	{
	}
}
