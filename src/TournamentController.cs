/*
 * Dispatches tournament menu presses by button Data: 0 continues the tournament, 1 starts a new
 * one and 2 goes back. Anything else, including non-UIButton senders, does nothing.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class TournamentController
{
	public TournamentController()
	{
	}

	public virtual void _MenuSelected(IUIObject Control)
	{
		UIButton button = Control as UIButton;
		if (button != null) if (RuntimeServices.EqualityOperator(button.Data, 0)) MenuModel.instance.ContinueTournament(); else if (RuntimeServices.EqualityOperator(button.Data, 1)) MenuModel.instance.NewTournament(); else if (RuntimeServices.EqualityOperator(button.Data, 2)) MenuModel.instance.BackFromTournament();
	}

	public virtual void Main()
	{
	}
}
