/*
 * Handles the country selection screen's buttons. A chosen toggle sets the player's team and
 * resets the tournament stage before the menu model is told.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class CountrySelectionController
{
	public CountrySelectionController()
	{
	}

	public virtual void Back(IUIObject Control)
	{
		MenuModel.instance.BackFromCountrySelection();
	}

	public virtual void TeamSelected(IUIObject Control)
	{
		UIStateToggleBtn toggleButton = Control as UIStateToggleBtn;
		// Data must hold a boxed int, and the code assumes the sender is a UIStateToggleBtn.
		CONTROLLER.myTeamIndex = RuntimeServices.UnboxInt32(toggleButton.Data);
		CONTROLLER.TournamentStage = 0;
		MenuModel.instance.TeamSelected();
	}

	public virtual void Main()
	{
	}
}
