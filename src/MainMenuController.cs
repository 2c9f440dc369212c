/*
 * Forwards main menu button presses to the shared menu model, picking the action from the pressed
 * button's Data.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class MainMenuController
{
	public MainMenuController()
	{
	}

	public virtual void MenuSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		// Data 0 to 5 map to quick play, tournament, controls, help, quit and buying the full
		// version. Other values, or a sender that is not a UIButton, are ignored.
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0)) MenuModel.instance.QuickPlay(); else if (RuntimeServices.EqualityOperator(button.Data, 1)) MenuModel.instance.TournamentPlay(); else if (RuntimeServices.EqualityOperator(button.Data, 2)) MenuModel.instance.ControlMenu(); else if (RuntimeServices.EqualityOperator(button.Data, 3)) MenuModel.instance.HelpMenu(); else if (RuntimeServices.EqualityOperator(button.Data, 4)) MenuModel.instance.QuitMenu(); else if (RuntimeServices.EqualityOperator(button.Data, 5)) MenuModel.instance.BuyFullVersion();
	}

	public virtual void ARSelected(IUIObject Control)
	{
		// Unlike MenuSelected, this ignores the sender entirely.
		MenuModel.instance.selectARMode();
	}

	public virtual void Main()
	{
	}
}
