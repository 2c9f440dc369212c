/*
 * Stores the overs option taken from the pressed button's Data, then lets the menu model continue.
 * Back leaves through the tournament exit.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class OverSelectionController
{
	public OverSelectionController()
	{
	}

	public virtual void OverSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null)
		{
			CONTROLLER.oversSelectedIndex = RuntimeServices.UnboxInt32(button.Data);
			MenuModel.instance.OversSelected();
		}
	}

	public virtual void Back(IUIObject Control)
	{
		MenuModel.instance.BackFromTournament();
	}

	public virtual void Main()
	{
	}
}
