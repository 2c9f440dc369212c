/*
 * Runs the in-match pause overlay: two team flags and names, the batting team's score and overs, a
 * row of navigation buttons, and a checkbox that flips CONTROLLER.postToFB. Awake parks the
 * overlay at CONTROLLER.HIDEPOS. Start scales every widget's size, text size and local x/y by
 * CONTROLLER.MinScaleRatio, wires the button delegates, then hands the view to GameModel.
 * Hide(false) refreshes all text from CONTROLLER and GameModel before moving the overlay to
 * CONTROLLER.SHOWPOS. Each navigation click hides the overlay again and dispatches to GameModel by
 * the button index stored in its Data.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GamePauseView : MonoBehaviour
{
	 /// <summary>
	 /// Must carry a UIStateToggleBtn component, because PageLayout fetches it by name and casts
	 /// it; without one, reading its width throws.
	 /// </summary>
	 public GameObject PauseBG;
	 public SpriteText TitleTxt;
	 /// <summary>
	 /// MyTeamBG, OppTeamBG and TeamInfoBG follow the same rule as PauseBG: each needs a
	 /// UIStateToggleBtn component for resizing.
	 /// </summary>
	 public GameObject MyTeamBG;
	 /// <summary>
	 /// Displays one state per team; UpdateGamePause picks the state named "State " plus the team
	 /// index, and PageLayout turns its input off.
	 /// </summary>
	 public UIStateToggleBtn MyTeamFlag;
	 public SpriteText MyTeamName;
	 public GameObject OppTeamBG;
	 public UIStateToggleBtn OppTeamFlag;
	 public SpriteText OppTeamTxt;
	 /// <summary>
	 /// Holds the batting team's name, which may be either side, not necessarily the player's team.
	 /// </summary>
	 public SpriteText TeamName;
	 public SpriteText ScoreTxt;
	 public GameObject TeamInfoBG;
	 /// <summary>
	 /// Each button's array index becomes its Data value, which menuClicked maps to an action.
	 /// NavigationTxts is indexed in the same loop, so it must be at least as long as this array.
	 /// </summary>
	 public GameObject[] NavigationBtns;
	 public SpriteText[] NavigationTxts;
	 public UIStateToggleBtn CheckBox;
	 public SpriteText CheckBoxText;
	
	 /// <summary>
	 /// Moves the overlay off-screen without refreshing its text, so nothing is visible before the
	 /// game asks for it.
	 /// </summary>
	 protected void Awake()
	{
		Hide(true);
	}

	 /// <summary>
	 /// Layout runs before registration, so GameModel receives a view whose widgets are already
	 /// scaled and wired.
	 /// </summary>
	 protected void Start()
	{
		PageLayout();
		GameModel.instance.SetGamePauseView(this);
	}

	/// <summary>
	/// Multiplies the current size and local x and y of every widget by MinScaleRatio, leaving z
	/// alone. For example, with a ratio of 0.5, a width of 200 becomes 100 and an x of 40 becomes
	/// 20. The values are scaled in place, so a second call would shrink them again.
	/// </summary>
	private void PageLayout()
	{
		UIButton objAsUIbutton = null;
		UIStateToggleBtn objAsStateToggleBtn = null;
		float width = 0;
		float height = 0;
		int tempInt = 0;
		int i = 0;
		// set properties for PauseBG
		objAsStateToggleBtn = (UIStateToggleBtn)PauseBG.GetComponent("UIStateToggleBtn");
		width = objAsStateToggleBtn.width * CONTROLLER.MinScaleRatio;
		height = objAsStateToggleBtn.height * CONTROLLER.MinScaleRatio;
		objAsStateToggleBtn.SetSize(width,height);
		//localposx
		PauseBG.transform.localPosition = new Vector3(PauseBG.transform.localPosition.x*CONTROLLER.MinScaleRatio, PauseBG.transform.localPosition.y, PauseBG.transform.localPosition.z);
		//localposy
		PauseBG.transform.localPosition = new Vector3(PauseBG.transform.localPosition.x,PauseBG.transform.localPosition.y*CONTROLLER.MinScaleRatio, PauseBG.transform.localPosition.z);
		// set properties for TitleTxt
		tempInt = (int)(TitleTxt.characterSize*CONTROLLER.MinScaleRatio);
		// Character size is cast to int, which truncates: a size of 25 at a ratio of 0.75 gives
		// 18.75, which becomes 18.
		TitleTxt.SetCharacterSize(tempInt);
		//localposx
		TitleTxt.gameObject.transform.localPosition = new Vector3(TitleTxt.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, TitleTxt.gameObject.transform.localPosition.y, TitleTxt.gameObject.transform.localPosition.z);
		//localposy
		TitleTxt.gameObject.transform.localPosition = new Vector3(TitleTxt.gameObject.transform.localPosition.x,TitleTxt.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, TitleTxt.gameObject.transform.localPosition.z);
		// set properties for MyTeamBG
		objAsStateToggleBtn = (UIStateToggleBtn)MyTeamBG.GetComponent("UIStateToggleBtn");
		width = objAsStateToggleBtn.width * CONTROLLER.MinScaleRatio;
		height = objAsStateToggleBtn.height * CONTROLLER.MinScaleRatio;
		objAsStateToggleBtn.SetSize(width,height);
		//localposx
		MyTeamBG.transform.localPosition = new Vector3(MyTeamBG.transform.localPosition.x*CONTROLLER.MinScaleRatio, MyTeamBG.transform.localPosition.y, MyTeamBG.transform.localPosition.z);
		//localposy
		MyTeamBG.transform.localPosition = new Vector3(MyTeamBG.transform.localPosition.x,MyTeamBG.transform.localPosition.y*CONTROLLER.MinScaleRatio, MyTeamBG.transform.localPosition.z);
		// set properties for MyTeamFlag
		width = MyTeamFlag.width * CONTROLLER.MinScaleRatio;
		height = MyTeamFlag.height * CONTROLLER.MinScaleRatio;
		MyTeamFlag.SetSize(width,height);
		//localposx
		MyTeamFlag.gameObject.transform.localPosition = new Vector3(MyTeamFlag.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, MyTeamFlag.gameObject.transform.localPosition.y, MyTeamFlag.gameObject.transform.localPosition.z);
		//localposy
		MyTeamFlag.gameObject.transform.localPosition = new Vector3(MyTeamFlag.gameObject.transform.localPosition.x,MyTeamFlag.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, MyTeamFlag.gameObject.transform.localPosition.z);
		// The flags only show a state, so clicks on them are switched off.
		MyTeamFlag.controlIsEnabled = false;
		// set properties for MyTeamName
		tempInt = (int)(MyTeamName.characterSize*CONTROLLER.MinScaleRatio);
		MyTeamName.SetCharacterSize(tempInt);
		//localposx
		MyTeamName.gameObject.transform.localPosition = new Vector3(MyTeamName.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, MyTeamName.gameObject.transform.localPosition.y, MyTeamName.gameObject.transform.localPosition.z);
		//localposy
		MyTeamName.gameObject.transform.localPosition = new Vector3(MyTeamName.gameObject.transform.localPosition.x,MyTeamName.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, MyTeamName.gameObject.transform.localPosition.z);
		// set properties for OppTeamBG
		objAsStateToggleBtn = (UIStateToggleBtn)OppTeamBG.GetComponent("UIStateToggleBtn");
		width = objAsStateToggleBtn.width * CONTROLLER.MinScaleRatio;
		height = objAsStateToggleBtn.height * CONTROLLER.MinScaleRatio;
		objAsStateToggleBtn.SetSize(width,height);
		//localposx
		OppTeamBG.transform.localPosition = new Vector3(OppTeamBG.transform.localPosition.x*CONTROLLER.MinScaleRatio, OppTeamBG.transform.localPosition.y, OppTeamBG.transform.localPosition.z);
		//localposy
		OppTeamBG.transform.localPosition = new Vector3(OppTeamBG.transform.localPosition.x,OppTeamBG.transform.localPosition.y*CONTROLLER.MinScaleRatio, OppTeamBG.transform.localPosition.z);
		// set properties for OppTeamFlag
		width = OppTeamFlag.width * CONTROLLER.MinScaleRatio;
		height = OppTeamFlag.height * CONTROLLER.MinScaleRatio;
		OppTeamFlag.SetSize(width,height);
		//localposx
		OppTeamFlag.gameObject.transform.localPosition = new Vector3(OppTeamFlag.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, OppTeamFlag.gameObject.transform.localPosition.y, OppTeamFlag.gameObject.transform.localPosition.z);
		//localposy
		OppTeamFlag.gameObject.transform.localPosition = new Vector3(OppTeamFlag.gameObject.transform.localPosition.x,OppTeamFlag.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, OppTeamFlag.gameObject.transform.localPosition.z);
		OppTeamFlag.controlIsEnabled = false;
		// set properties for OppTeamTxt
		tempInt = (int)(OppTeamTxt.characterSize*CONTROLLER.MinScaleRatio);
		OppTeamTxt.SetCharacterSize(tempInt);
		//localposx
		OppTeamTxt.gameObject.transform.localPosition = new Vector3(OppTeamTxt.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, OppTeamTxt.gameObject.transform.localPosition.y, OppTeamTxt.gameObject.transform.localPosition.z);
		//localposy
		OppTeamTxt.gameObject.transform.localPosition = new Vector3(OppTeamTxt.gameObject.transform.localPosition.x,OppTeamTxt.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, OppTeamTxt.gameObject.transform.localPosition.z);
		// set properties for TeamName
		tempInt = (int)(TeamName.characterSize*CONTROLLER.MinScaleRatio);
		TeamName.SetCharacterSize(tempInt);
		//localposx
		TeamName.gameObject.transform.localPosition = new Vector3(TeamName.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, TeamName.gameObject.transform.localPosition.y, TeamName.gameObject.transform.localPosition.z);
		//localposy
		TeamName.gameObject.transform.localPosition = new Vector3(TeamName.gameObject.transform.localPosition.x,TeamName.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, TeamName.gameObject.transform.localPosition.z);
		// set properties for ScoreTxt
		tempInt = (int)(ScoreTxt.characterSize*CONTROLLER.MinScaleRatio);
		ScoreTxt.SetCharacterSize(tempInt);
		//localposx
		ScoreTxt.gameObject.transform.localPosition = new Vector3(ScoreTxt.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, ScoreTxt.gameObject.transform.localPosition.y, ScoreTxt.gameObject.transform.localPosition.z);
		//localposy
		ScoreTxt.gameObject.transform.localPosition = new Vector3(ScoreTxt.gameObject.transform.localPosition.x,ScoreTxt.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, ScoreTxt.gameObject.transform.localPosition.z);
		// set properties for TeamInfoBG
		objAsStateToggleBtn = (UIStateToggleBtn)TeamInfoBG.GetComponent("UIStateToggleBtn");
		width = objAsStateToggleBtn.width * CONTROLLER.MinScaleRatio;
		height = objAsStateToggleBtn.height * CONTROLLER.MinScaleRatio;
		objAsStateToggleBtn.SetSize(width,height);
		//localposx
		TeamInfoBG.transform.localPosition = new Vector3(TeamInfoBG.transform.localPosition.x*CONTROLLER.MinScaleRatio, TeamInfoBG.transform.localPosition.y, TeamInfoBG.transform.localPosition.z);
		//localposy
		TeamInfoBG.transform.localPosition = new Vector3(TeamInfoBG.transform.localPosition.x,TeamInfoBG.transform.localPosition.y*CONTROLLER.MinScaleRatio, TeamInfoBG.transform.localPosition.z);
		// set properties for NavigationBtns
		for(i=0; i<NavigationBtns.Length; i++)
		{
			objAsUIbutton = (UIButton)NavigationBtns[i].GetComponent("UIButton");
			width = objAsUIbutton.width * CONTROLLER.MinScaleRatio;
			height = objAsUIbutton.height * CONTROLLER.MinScaleRatio;
			objAsUIbutton.SetSize(width,height);
			// menuClicked reads this index back to choose the action, so button order in the array
			// decides what each one does.
			objAsUIbutton.Data = i;
			// All navigation buttons share this one handler and are told apart only by Data.
			objAsUIbutton.SetValueChangedDelegate(menuClicked);
			//localposx
			NavigationBtns[i].transform.localPosition = new Vector3(NavigationBtns[i].transform.localPosition.x*CONTROLLER.MinScaleRatio, NavigationBtns[i].transform.localPosition.y, NavigationBtns[i].transform.localPosition.z);
			//localposy
			NavigationBtns[i].transform.localPosition = new Vector3(NavigationBtns[i].transform.localPosition.x,NavigationBtns[i].transform.localPosition.y*CONTROLLER.MinScaleRatio, NavigationBtns[i].transform.localPosition.z);
			// set properties for NavigationTxts
			tempInt = (int)(NavigationTxts[i].characterSize*CONTROLLER.MinScaleRatio);
			NavigationTxts[i].SetCharacterSize(tempInt);
			//localposx
			NavigationTxts[i].gameObject.transform.localPosition = new Vector3(NavigationTxts[i].gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, NavigationTxts[i].gameObject.transform.localPosition.y, NavigationTxts[i].gameObject.transform.localPosition.z);
			//localposy
			NavigationTxts[i].gameObject.transform.localPosition = new Vector3(NavigationTxts[i].gameObject.transform.localPosition.x,NavigationTxts[i].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, NavigationTxts[i].gameObject.transform.localPosition.z);
		}
		//SET CHECK BOX
		width = CheckBox.width * CONTROLLER.MinScaleRatio;
		height = CheckBox.height * CONTROLLER.MinScaleRatio;
		CheckBox.SetSize(width, height);
		// Every change of the checkbox runs AutoUpdateDisabled, which flips the shared
		// CONTROLLER.postToFB flag.
		CheckBox.SetValueChangedDelegate(AutoUpdateDisabled);
		//localposx
		CheckBox.gameObject.transform.localPosition = new Vector3(CheckBox.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, CheckBox.gameObject.transform.localPosition.y, CheckBox.gameObject.transform.localPosition.z);
		//localposy
		CheckBox.gameObject.transform.localPosition = new Vector3(CheckBox.gameObject.transform.localPosition.x,CheckBox.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, CheckBox.gameObject.transform.localPosition.z);
		tempInt = (int)(CheckBoxText.characterSize*CONTROLLER.MinScaleRatio);
		CheckBoxText.SetCharacterSize(tempInt);
		//localposx
		CheckBoxText.gameObject.transform.localPosition = new Vector3(CheckBoxText.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio, CheckBoxText.gameObject.transform.localPosition.y, CheckBoxText.gameObject.transform.localPosition.z);
		//localposy
		CheckBoxText.gameObject.transform.localPosition = new Vector3(CheckBoxText.gameObject.transform.localPosition.x,CheckBoxText.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio, CheckBoxText.gameObject.transform.localPosition.z);
		CheckBoxText.Text = "Enable Facebook auto updates";
		// When posting is already off at layout time, the checkbox is hidden and its label
		// cleared. That means it cannot be turned back on from this view during the session.
		if(!CONTROLLER.postToFB)
		{
			CheckBox.Hide(true);
			CheckBoxText.Text = string.Empty;
		}
	}
	
	/// <summary>
	/// Inverts CONTROLLER.postToFB and sets the checkbox to the matching state name. The toggle
	/// must define states named "Disabled" and "Enabled".
	/// </summary>
	public virtual void AutoUpdateDisabled(IUIObject Control)
	{
		if(CONTROLLER.postToFB == true)
		{
			CheckBox.SetToggleState("Disabled");
			CONTROLLER.postToFB = false;
		}
		else if(CONTROLLER.postToFB == false)
		{
			CheckBox.SetToggleState("Enabled");
			CONTROLLER.postToFB = true;
		}
	}
	
	private void UpdateGamePause()
	{
		string toggleState = null;
		// Builds the state name from the team index: index 3 gives "State 3", so the flag toggle
		// needs a state for every team index used.
		toggleState = "State " + CONTROLLER.myTeamIndex;
		// set my team flag state
		MyTeamFlag.SetToggleState(toggleState);
		toggleState = "State " + CONTROLLER.opponentTeamIndex;
		// set MyOpponentTeam Flag
		OppTeamFlag.SetToggleState(toggleState);
		//set my team and name
		MyTeamName.Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		//set Opponent Team Name
		OppTeamTxt.Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName.ToUpper();
		//set Team Score
		TeamName.Text = CONTROLLER.BattingTeamName.ToUpper();
		// Joins the two strings from GameModel: a score string "120/3" and an overs string "15.2"
		// give "120/3 in 15.2".
		ScoreTxt.Text = GameModel.ScoreStr + " in " + GameModel.OversStr;
	}
	
	public virtual void menuClicked(IUIObject Control)
	{
		// The overlay is hidden before dispatching, so every action, including resume and quit,
		// leaves it off-screen.
		Hide(true);
		UIButton button = Control as UIButton;
		// Data is an object, so the index is compared through the Boo runtime's equality helper
		// rather than ==. A sender that is not a UIButton only hides the overlay.
		if(button != null)
		if(RuntimeServices.EqualityOperator(button.Data, 0))
			GameModel.instance.GamePaused(false);
		else if(RuntimeServices.EqualityOperator(button.Data, 1))
			GameModel.instance.ShowBattingScoreCard();
		else if(RuntimeServices.EqualityOperator(button.Data, 2))
			GameModel.instance.ShowBowlingScoreCard();
		else if(RuntimeServices.EqualityOperator(button.Data, 3))
			GameModel.instance.ShowControl(true);
		else if(RuntimeServices.EqualityOperator(button.Data, 4))
		{
			// Index 4 quits; the ad is hidden first, but only when an ad integration exists and
			// CONTROLLER.CanShowAd is false.
			if(AdIntegrate.instance != null && !CONTROLLER.CanShowAd)
				AdIntegrate.instance.HideAd();
			GameModel.instance.GameQuitted();
		}
	}
	
	/// <summary>
	/// Passing true just moves the overlay to HIDEPOS. Passing false refreshes the text, moves the
	/// overlay to SHOWPOS and asks any ad integration to show an ad.
	/// </summary>
	public virtual void Hide(bool @bool)
	{
		if(@bool == true)
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		else
		{
			// The text is refreshed before the overlay moves on-screen, so old team names or
			// scores are never visible.
			UpdateGamePause();
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
			if(AdIntegrate.instance != null) AdIntegrate.instance.ShowAd();
		}
	}
}
