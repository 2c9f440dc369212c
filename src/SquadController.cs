/*
 * Sends the squad screen's two buttons to the menu model: Data 0 goes back and Data 1 continues.
 * Other values and non-UIButton senders are ignored.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class SquadController
{
	public SquadController()
	{
	}

	public virtual void BtnClicked(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0)) MenuModel.instance.BackFromSquad(); else if (RuntimeServices.EqualityOperator(button.Data, 1)) MenuModel.instance.ContinueFromSquad();
	}

	public virtual void Main()
	{
	}
}
