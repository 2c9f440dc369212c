/*
 * Routes toss-screen button clicks by the button's Data value: it records who bats first and opens
 * squad selection, or goes back.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class TossController
{
	public virtual void BtnClicked (IUIObject Control)
	{
		// Controls that are not a UIButton become null here and are ignored.
		var _btn = Control as UIButton;
		
		if (null != _btn)
		{
			if (RuntimeServices.EqualityOperator(_btn.Data, 0))
			{
				CONTROLLER.meFirstBatting = 1;
				MenuModel.instance.GotoTeamSquad();
			}
			else if (RuntimeServices.EqualityOperator(_btn.Data, 1))
			{
				CONTROLLER.meFirstBatting = 0;
				MenuModel.instance.GotoTeamSquad();
			}
			else if (RuntimeServices.EqualityOperator(_btn.Data, 2))
				MenuModel.instance.BackFromToss();
			else if (RuntimeServices.EqualityOperator(_btn.Data, 3))
				MenuModel.instance.GotoTeamSquad();
		}
	}
	
	public virtual void Main()
	{
	}
}
