/*
 * Shows a semi-final screen for the tournament. On start it registers itself with
 * MenuModel.instance. It then scales its background, title, group line, two buttons and each team
 * slot by CONTROLLER.MinScaleRatio, leaving the team names blank. UpdateSemiFinal later fills in
 * flags and names from MenuModel.instance.GetQualifiedTeams(). It also stores two of the qualified
 * entries in CONTROLLER.myTeamIndex and CONTROLLER.opponentTeamIndex, picked by positions saved in
 * PlayerPrefs. Continue and Back are wired to the buttons during layout and hand control back to
 * MenuModel.instance.
 */
using UnityEngine;


[System.Serializable]
public class SemiFinalView : MonoBehaviour
{
    public GameObject BG;
    public SpriteText MenuTitle;
    public GameObject GroupLine;

	public GameObject ContinueBtn;
	public GameObject BackBtn;
	
	/// <summary>
	/// One entry per team slot. UpdateSemiFinal reads qualifiedTeams at the same indices, so the
	/// qualified list must hold at least as many entries as this array.
	/// </summary>
	public SemiFinalTeams[] Teams;

    /// <summary>
    /// Parks the view at CONTROLLER.HIDEPOS as soon as it is created; nothing in this class moves
    /// it anywhere else.
    /// </summary>
    protected virtual void Awake() {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS; 
	}

    /// <summary>
    /// Registration comes before layout, so MenuModel already holds this view while sizes are still
    /// unscaled. Unity calls Start once, so the multiplying layout is applied only once.
    /// </summary>
    protected virtual void Start() {
		MenuModel.instance.SetSemiFinalView(this);
		PageLayout();
    }
	
	/// <summary>
	/// Each element is scaled from its own current values: width, height and character size are
	/// multiplied by CONTROLLER.MinScaleRatio, and local x and y are multiplied separately while z
	/// is kept. With ratio 0.5, a button 200 by 80 at (100, -60, 0) becomes 100 by 40 at (50, -30,
	/// 0). A second call would shrink everything again.
	/// </summary>
	private void PageLayout() {
		
		//--------------------------resize the BG--------------------------
		UIButton btnSprite;
		btnSprite = (UIButton)BG.GetComponent("UIButton");
		
		float w = btnSprite.width * CONTROLLER.MinScaleRatio;
		float h = btnSprite.height * CONTROLLER.MinScaleRatio;
		//resize the sprite
		btnSprite.SetSize(w, h);
		
		//--------------------------resize the MenuTitle--------------------------
		int size = (int)(MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
		// The int cast truncates, so a character size of 30 at ratio 0.75 gives 22.5 and is set as
		// 22.
		MenuTitle.SetCharacterSize(size);
		
		//reposition the MenuTitle
		float posX = MenuTitle.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		Vector3 pos = MenuTitle.gameObject.transform.localPosition;
		pos.x = posX;
		MenuTitle.gameObject.transform.localPosition = pos;
		
		float posY = MenuTitle.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = MenuTitle.gameObject.transform.localPosition;
		pos.y = posY;
		MenuTitle.gameObject.transform.localPosition = pos;
		
		
		//--------------------------resize the GroupLine--------------------------
		UIStateToggleBtn toggleBtn;
		toggleBtn = (UIStateToggleBtn)GroupLine.GetComponent("UIStateToggleBtn");
		
		w = toggleBtn.width * CONTROLLER.MinScaleRatio;
		h = toggleBtn.height * CONTROLLER.MinScaleRatio;
		//resize the sprite
		toggleBtn.SetSize(w, h);
		
		//reposition the GroupLine
		posX = GroupLine.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = GroupLine.transform.localPosition;
		pos.x = posX;
		GroupLine.transform.localPosition = pos;
		
		posY = GroupLine.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = GroupLine.transform.localPosition;
		pos.y = posY;
		GroupLine.transform.localPosition = pos;
		
		// The group line is display-only: input is switched off and it is held at its first state.
		toggleBtn.controlIsEnabled = false;
		toggleBtn.SetToggleState("State 0");
		
		//--------------------------resize the ContinueBtn--------------------------
		btnSprite = (UIButton)ContinueBtn.GetComponent("UIButton");
		
		w = btnSprite.width * CONTROLLER.MinScaleRatio;
		h = btnSprite.height * CONTROLLER.MinScaleRatio;
		//resize the sprite
		btnSprite.SetSize(w, h);
		
		//reposition the ContinueBtn
		posX = ContinueBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = ContinueBtn.transform.localPosition;
		pos.x = posX;
		ContinueBtn.transform.localPosition = pos;
		
		posY = ContinueBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = ContinueBtn.transform.localPosition;
		pos.y = posY;
		ContinueBtn.transform.localPosition = pos;
		
		// Click handlers are attached only here, so the buttons do nothing until Start has run.
		btnSprite.SetValueChangedDelegate(Continue);

		//--------------------------resize the BackBtn--------------------------
		btnSprite = (UIButton)BackBtn.GetComponent("UIButton");
		
		w = btnSprite.width * CONTROLLER.MinScaleRatio;
		h = btnSprite.height * CONTROLLER.MinScaleRatio;
		//resize the sprite
		btnSprite.SetSize(w, h);
		
		//reposition the BackBtn
		posX = BackBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		pos = BackBtn.transform.localPosition;
		pos.x = posX;
		BackBtn.transform.localPosition = pos;
		
		posY = BackBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = BackBtn.transform.localPosition;
		pos.y = posY;
		BackBtn.transform.localPosition = pos;

		btnSprite.SetValueChangedDelegate(Back);

		//--------------------------resize the team container--------------------------
		for(int i = 0; i < Teams.Length; i++)
		{
			// Every slot's background, flag and name get the same resize and reposition.
			// Background and flag are made non-interactive so that taps do not flip their toggle
			// states.
			toggleBtn = (UIStateToggleBtn)Teams[i].TeamBG.GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			//resize the sprite
			toggleBtn.SetSize(w, h);
			
			//reposition the team container
			posX = Teams[i].TeamBG.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamBG.gameObject.transform.localPosition;
			pos.x = posX;
			Teams[i].TeamBG.gameObject.transform.localPosition = pos;
			
			posY = Teams[i].TeamBG.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamBG.gameObject.transform.localPosition;
			pos.y = posY;
			Teams[i].TeamBG.gameObject.transform.localPosition = pos;
			
			toggleBtn.controlIsEnabled = false;
			
			//--------------------------resize the team flag container--------------------------
			toggleBtn = (UIStateToggleBtn)Teams[i].TeamFlag.GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			//resize the sprite
			toggleBtn.SetSize(w, h);
			
			//reposition the team flag container
			posX = Teams[i].TeamFlag.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamFlag.gameObject.transform.localPosition;
			pos.x = posX;
			Teams[i].TeamFlag.gameObject.transform.localPosition = pos;
			
			posY = Teams[i].TeamFlag.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamFlag.gameObject.transform.localPosition;
			pos.y = posY;
			Teams[i].TeamFlag.gameObject.transform.localPosition = pos;
			
			toggleBtn.controlIsEnabled = false;
			
			//--------------------------resize the team name txt--------------------------
			size = (int)(Teams[i].TeamName.characterSize * CONTROLLER.MinScaleRatio);
			Teams[i].TeamName.SetCharacterSize(size);
			
			//reposition the team name txt
			posX = Teams[i].TeamName.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamName.gameObject.transform.localPosition;
			pos.x = posX;
			Teams[i].TeamName.gameObject.transform.localPosition = pos;
			
			posY = Teams[i].TeamName.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = Teams[i].TeamName.gameObject.transform.localPosition;
			pos.y = posY;
			Teams[i].TeamName.gameObject.transform.localPosition = pos;
			
			//let it empty at the moment
			Teams[i].TeamName.Text = "";
		}
	}

    public virtual void UpdateSemiFinal()
	{
		// Each entry is parsed as an integer team index into CONTROLLER.TeamList, and a
		// non-numeric entry makes int.Parse throw.
		string[] qualifiedTeams = MenuModel.instance.GetQualifiedTeams();
		for(int i = 0; i < Teams.Length; i++)
		{
			Teams[i].TeamFlag.controlIsEnabled = false;
			int a = int.Parse(qualifiedTeams[i]);
			// Flag states are named by team index: the entry "3" selects toggle state "State 3"
			// and shows the name of CONTROLLER.TeamList[3] in upper case.
			string b = "State " + a;
			//set the flags of the teams
			Teams[i].TeamFlag.SetToggleState(b);
			
			//set the names of the teams
			Teams[i].TeamName.Text = CONTROLLER.TeamList[a].teamName.ToUpper();
		}
		
		//set the correct indices for team and opponent
		int j = PlayerPrefs.GetInt("MyTeamPosition");
		// The stored values are positions in qualifiedTeams, not team indices. With the list
		// {"3","7","1","5"} and MyTeamPosition 2, myTeamIndex becomes 1. PlayerPrefs.GetInt
		// returns 0 for a missing key, so without a stored position the first entry is used.
		CONTROLLER.myTeamIndex = int.Parse(qualifiedTeams[j]);
		j = PlayerPrefs.GetInt("OppTeamPosition");
		CONTROLLER.opponentTeamIndex = int.Parse(qualifiedTeams[j]);
	}
	
    /// <summary>
    /// Both handlers ignore the control argument and only forward to MenuModel.instance.
    /// </summary>
    public virtual void Continue(IUIObject Control){
		MenuModel.instance.PlayTournament();
    }
	
    public virtual void Back(IUIObject Control){
		MenuModel.instance.BackFromTournament();
    }
}
