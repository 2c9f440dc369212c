/*
 * Runs the group-stage fixture screen for the player's team. On Awake the view moves to
 * CONTROLLER.HIDEPOS. On Start it registers itself with MenuModel and runs PageLayout, which
 * scales every element by CONTROLLER.MinScaleRatio and blanks the opponent rows. UpdateGroupMatch
 * then fills those rows from CONTROLLER.TeamList, sorting past, current and later matches by
 * comparing each row index with CONTROLLER.GroupMatchID, and stores the current opponent in
 * CONTROLLER.opponentTeamIndex. Continue and Back pass button presses on to MenuModel.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GroupMatchView : MonoBehaviour
{
	public GameObject BG;

	// Texts
	public SpriteText MenuTitle;

	public GameObject GroupLine;
	public GameObject ContinueBtn;
	public GameObject BackBtn;

	// Toggle Boxes
	public GameObject MyTeamBG;
	public UIStateToggleBtn MyTeamFlag;
	public SpriteText MyTeamName;

	/// <summary>
	/// One entry per match row. UpdateGroupMatch reads the player's MatchList at the same index, so
	/// MatchList needs at least OppTeams.Length entries.
	/// </summary>
	public OppTeam[] OppTeams;


	protected virtual void Awake()
	{	
		// Runs before Start, so the view sits at HIDEPOS before PageLayout scales anything.
		// Scaling changes only the children's positions, not this object's.
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}

	// Use this for initialization
	protected virtual void Start()
	{
		// Registration comes before layout. Unity calls Start once, after Awake, so PageLayout
		// runs once on this path.
		MenuModel.instance.SetGroupMatchView(this);
		PageLayout();
	}

	/// <summary>
	/// Multiplies each element's size (or character size) and its local x and y by MinScaleRatio in
	/// place. For example, at ratio 0.5 a 200x100 button at (40,-60) becomes 100x50 at (20,-30). A
	/// second call would scale everything again.
	/// </summary>
	private void PageLayout()
	{
		UIButton uiButton = null;
		UIStateToggleBtn uiToggleButton =  null;
		
		float width = 0f;
		float height = 0f;
		int fontSize = 0;
		
		// =================================================
		// BG
		uiButton = (UIButton)BG.GetComponent("UIButton");
		
		width = uiButton.width * CONTROLLER.MinScaleRatio;
		height = uiButton.height * CONTROLLER.MinScaleRatio;
		uiButton.SetSize(width,height);
		
		// =================================================
		// Text
		fontSize = (int)(MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
		MenuTitle.SetCharacterSize(fontSize);
		
		// localPosition returns a Vector3 copy, so each axis is changed on a local copy and
		// written back. The z value is left as it was.
		var _localPos = MenuTitle.transform.localPosition;
		_localPos.x = MenuTitle.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MenuTitle.transform.localPosition = _localPos;
		
		_localPos = MenuTitle.transform.localPosition;
		_localPos.y = MenuTitle.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MenuTitle.transform.localPosition = _localPos;
		
		// =================================================
		// GroupLine
		uiToggleButton = (UIStateToggleBtn)GroupLine.GetComponent("UIStateToggleBtn");
		
		width = uiToggleButton.width * CONTROLLER.MinScaleRatio;
		height = uiToggleButton.height * CONTROLLER.MinScaleRatio;
		uiToggleButton.SetSize(width,height);
		
		_localPos = GroupLine.transform.localPosition;
		_localPos.x = GroupLine.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		GroupLine.transform.localPosition = _localPos;
		
		_localPos = GroupLine.transform.localPosition;
		_localPos.y = GroupLine.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		GroupLine.transform.localPosition = _localPos;
		
		// Disabling the control makes the toggle display-only, so taps do not change its state.
		uiToggleButton.controlIsEnabled	= false;
		uiToggleButton.SetToggleState("State 0");
		
		// =================================================
		// Continue
		uiButton = (UIButton)ContinueBtn.GetComponent("UIButton");
		
		width = uiButton.width * CONTROLLER.MinScaleRatio;
		height = uiButton.height * CONTROLLER.MinScaleRatio;
		uiButton.SetSize(width,height);
		
		_localPos = ContinueBtn.transform.localPosition;
		_localPos.x = ContinueBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = _localPos;
		
		_localPos = ContinueBtn.transform.localPosition;
		_localPos.y = ContinueBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = _localPos;
		
		// Pressing Continue calls Continue below, which starts the match through MenuModel.
		uiButton.SetValueChangedDelegate(Continue);
		
		// =================================================
		// Back
		uiButton = (UIButton)BackBtn.GetComponent("UIButton");
		
		width = uiButton.width * CONTROLLER.MinScaleRatio;
		height = uiButton.height * CONTROLLER.MinScaleRatio;
		uiButton.SetSize(width,height);
		
		_localPos = BackBtn.transform.localPosition;
		_localPos.x = BackBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BackBtn.transform.localPosition = _localPos;
		
		_localPos = BackBtn.transform.localPosition;
		_localPos.y = BackBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BackBtn.transform.localPosition = _localPos;
		
		uiButton.SetValueChangedDelegate(Back);
		
		// =================================================
		// MyTeamBG
		uiToggleButton = (UIStateToggleBtn)MyTeamBG.GetComponent("UIStateToggleBtn");
		
		width = uiToggleButton.width * CONTROLLER.MinScaleRatio;
		height = uiToggleButton.height * CONTROLLER.MinScaleRatio;
		uiToggleButton.SetSize(width,height);
		
		_localPos = MyTeamBG.transform.localPosition;
		_localPos.x = MyTeamBG.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamBG.transform.localPosition = _localPos;
		
		_localPos = MyTeamBG.transform.localPosition;
		_localPos.y = MyTeamBG.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamBG.transform.localPosition = _localPos;
		
		uiToggleButton.controlIsEnabled	= false;
		uiToggleButton.SetToggleState("State 0");
		
		// =================================================
		// MyTeamFlag
		width = MyTeamFlag.width * CONTROLLER.MinScaleRatio;
		height = MyTeamFlag.height * CONTROLLER.MinScaleRatio;
		MyTeamFlag.SetSize(width,height);
		
		_localPos = MyTeamFlag.transform.localPosition;
		_localPos.x = MyTeamFlag.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamFlag.transform.localPosition = _localPos;
		
		_localPos = MyTeamFlag.transform.localPosition;
		_localPos.y = MyTeamFlag.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamFlag.transform.localPosition = _localPos;
		
		// The flag's state is set later, in UpdateGroupMatch.
		MyTeamFlag.controlIsEnabled	= false;
		// =================================================
		// Text
		fontSize = (int)(MyTeamName.characterSize * CONTROLLER.MinScaleRatio);
		MyTeamName.SetCharacterSize(fontSize);
		
		_localPos = MyTeamName.transform.localPosition;
		_localPos.x = MyTeamName.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MyTeamName.transform.localPosition = _localPos;
		
		_localPos = MyTeamName.transform.localPosition;
		_localPos.y = MyTeamName.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MyTeamName.transform.localPosition = _localPos;
		
		// =================================================
		// Opp Teams
		for (int i = 0; i < OppTeams.Length; i++)
		{
			// =================================================
			// TeamBG[i]

			uiToggleButton = (UIStateToggleBtn)OppTeams[i].TeamBG.GetComponent("UIStateToggleBtn");
			
			width = uiToggleButton.width * CONTROLLER.MinScaleRatio;
			height = uiToggleButton.height * CONTROLLER.MinScaleRatio;
			uiToggleButton.SetSize(width,height);
			
			// The component's transform is the TeamBG object's own transform, so this moves the
			// row background.
			_localPos = uiToggleButton.transform.localPosition;
			_localPos.x = uiToggleButton.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			uiToggleButton.transform.localPosition = _localPos;
			
			_localPos = uiToggleButton.transform.localPosition;
			_localPos.y = uiToggleButton.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			uiToggleButton.transform.localPosition = _localPos;
			
			uiToggleButton.controlIsEnabled	= false;
			// =================================================
			// TeamFlag[i]

			uiToggleButton = (UIStateToggleBtn)OppTeams[i].TeamFlag.GetComponent("UIStateToggleBtn");
			
			width = uiToggleButton.width * CONTROLLER.MinScaleRatio;
			height = uiToggleButton.height * CONTROLLER.MinScaleRatio;
			uiToggleButton.SetSize(width,height);
			
			_localPos = uiToggleButton.transform.localPosition;
			_localPos.x = uiToggleButton.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			uiToggleButton.transform.localPosition = _localPos;
			
			_localPos = uiToggleButton.transform.localPosition;
			_localPos.y = uiToggleButton.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			uiToggleButton.transform.localPosition = _localPos;
			
			// Display-only, like the other toggles. UpdateGroupMatch disables it again before
			// setting its state.
			uiToggleButton.controlIsEnabled	= false;
			
			// =================================================
			// TeamName[i]
			fontSize = (int)(OppTeams[i].TeamName.characterSize * CONTROLLER.MinScaleRatio);
			OppTeams[i].TeamName.SetCharacterSize(fontSize);
			
			_localPos = OppTeams[i].TeamName.transform.localPosition;
			_localPos.x = OppTeams[i].TeamName.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			OppTeams[i].TeamName.transform.localPosition = _localPos;
			
			_localPos = OppTeams[i].TeamName.transform.localPosition;
			_localPos.y = OppTeams[i].TeamName.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			OppTeams[i].TeamName.transform.localPosition = _localPos;
			
			// Names and results stay empty until UpdateGroupMatch fills them.
			OppTeams[i].TeamName.Text = String.Empty;
			
			// =================================================
			// ResultTxt[i]
			
			fontSize = (int)(OppTeams[i].ResultTxt.characterSize * CONTROLLER.MinScaleRatio);
			OppTeams[i].ResultTxt.SetCharacterSize(fontSize);
			
			_localPos = OppTeams[i].ResultTxt.transform.localPosition;
			_localPos.x = OppTeams[i].ResultTxt.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			OppTeams[i].ResultTxt.transform.localPosition = _localPos;
			
			_localPos = OppTeams[i].ResultTxt.transform.localPosition;
			_localPos.y = OppTeams[i].ResultTxt.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			OppTeams[i].ResultTxt.transform.localPosition = _localPos;
			
			OppTeams[i].ResultTxt.Text = String.Empty;
		}
	}

	/// <summary>
	/// Rebuilds the screen from CONTROLLER state: the player's flag and name, then one row per
	/// opponent taken from the player's MatchList.
	/// </summary>
	public virtual void UpdateGroupMatch()
	{
		UIStateToggleBtn uiToggleBtn = null;
		
		string StateID = null;
		int OppTeamID = 0;
		
		// Flag toggles are expected to have a state named "State N" for each team index N. For
		// example, myTeamIndex 3 selects "State 3".
		StateID = "State " + CONTROLLER.myTeamIndex;
		MyTeamFlag.controlIsEnabled	= false;
		MyTeamFlag.SetToggleState(StateID);
		MyTeamName.Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		
		for (int i = 0; i < OppTeams.Length; i++)
		{
			OppTeamID = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList[i].teamID;
			string resultStr = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].MatchList[i].resultStr;
			
			uiToggleBtn = (UIStateToggleBtn)OppTeams[i].TeamBG.GetComponent("UIStateToggleBtn");
			uiToggleBtn.controlIsEnabled = false;		
			
			// The three branches cover every index. For example, with GroupMatchID 2, rows 0 and 1
			// show "Result" with their result text, row 2 shows "PlayNow", and rows 3 onward show
			// "Disabled". If GroupMatchID is at least OppTeams.Length, every row shows a result.
			if(i < CONTROLLER.GroupMatchID)
			{
				uiToggleBtn.SetToggleState("Result");
				OppTeams[i].ResultTxt.Text = resultStr;
			}
			else if(i == CONTROLLER.GroupMatchID)
			{
				uiToggleBtn.SetToggleState("PlayNow");
				OppTeams[i].ResultTxt.Text = String.Empty;
				
				// This is the only place opponentTeamIndex is set. When no row equals
				// GroupMatchID, it keeps whatever value it held before.
				CONTROLLER.opponentTeamIndex = OppTeamID;
			}
			else if(i > CONTROLLER.GroupMatchID)
			{
				uiToggleBtn.SetToggleState("Disabled");
				OppTeams[i].ResultTxt.Text = String.Empty;
			}
			
			StateID = "State " + OppTeamID;
			OppTeams[i].TeamFlag.controlIsEnabled = false;
			OppTeams[i].TeamFlag.SetToggleState(StateID);
			// teamID is used directly as an index into TeamList, so it must be a valid index
			// there.
			OppTeams[i].TeamName.Text = CONTROLLER.TeamList[OppTeamID].teamName.ToUpper();
		}
	}
	
	/// <summary>
	/// The Control argument is ignored. Any press hands control to MenuModel.PlayTournament.
	/// </summary>
	public virtual void Continue(IUIObject Control)
	{
		MenuModel.instance.PlayTournament();
	}

	/// <summary>
	/// The Control argument is ignored. Any press returns through MenuModel.BackFromTournament.
	/// </summary>
	public virtual void Back(IUIObject Control)
	{
		MenuModel.instance.BackFromTournament();
	}
	
	public virtual void Main()
	{
	}
}
