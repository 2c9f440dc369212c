/*
 * Passes online-mode screen button presses to the shared menu model, choosing the action from the
 * button's Data value.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class FBController
{
	public FBController()
	{
	}

	public virtual void FBSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		// Data 0 picks online mode, 1 offline mode and 2 logs out. Any other value, or a sender
		// that is not a UIButton, does nothing.
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0)) MenuModel.instance.OnlineModeSelected(); else if (RuntimeServices.EqualityOperator(button.Data, 1)) MenuModel.instance.OfflineModeSelected(); else if (RuntimeServices.EqualityOperator(button.Data, 2)) MenuModel.instance.LogOutFB();
	}

	public virtual void BackClicked(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null) MenuModel.instance.BackToSquad();
	}

	public virtual void Main()
	{
	}
}
