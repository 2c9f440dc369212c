/*
 * Lays out and fills a squad screen that compares the user's team with the opponent. Start creates
 * a SquadController, whose BtnClicked becomes the handler for every navigation button, and
 * registers the view with MenuModel.instance. PageLayout scales sizes, character sizes and local
 * x/y by CONTROLLER.MinScaleRatio, and it must run after Start because it builds delegates on
 * _controller. UpdateTeamSquad reads CONTROLLER.myTeamIndex and CONTROLLER.opponentTeamIndex and
 * writes names, flags and player lists, with slot 0 for the user and slot 1 for the opponent.
 */
using UnityEngine;

[System.Serializable]
public class SquadView : MonoBehaviour
{
	private MenuModel _model;
	/// <summary>
	/// Created in Start and shared by all navigation buttons, which differ only by the Data index
	/// each one carries.
	/// </summary>
	private SquadController _controller;
	
	public GameObject	SquadBG;
	public SpriteText[]	TitleTxt;
	public UIButton[]	NavigationBtns;
	/// <summary>
	/// TeamLogoBG sets the count for the team loop. TeamSqaudBG, TeamFlag and TeamNameTxt are read
	/// at the same indices and need at least as many entries.
	/// </summary>
	public GameObject[]	TeamLogoBG;
	public GameObject[]	TeamSqaudBG;
	public UIStateToggleBtn[]	TeamFlag;
	public SpriteText[]	TeamNameTxt;
	/// <summary>
	/// UserTeamPlayers sets the count for the player-label loop, so AITeamPlayers needs at least as
	/// many entries. UpdateTeamSquad also indexes both by the user team's player count.
	/// </summary>
	public SpriteText[]	UserTeamPlayers;
	public SpriteText[]	AITeamPlayers;
    
	protected virtual void Awake() {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS; 
	}

    protected virtual void Start() {
		// The controller has to exist before PageLayout wires the buttons to
		// _controller.BtnClicked.
		_controller =  new SquadController();
		_model = MenuModel.instance;
		_model.SetSquadView(this);
    }
	
	/// <summary>
	/// Every call scales the current values again. A title of size 40 becomes 30 at ratio 0.75, and
	/// 22 on a second call (22.5 truncated).
	/// </summary>
	public virtual void PageLayout()
	{
		//--------------------------resize the squadbg--------------------------
		UIButton btnSprite;
		btnSprite = (UIButton)SquadBG.GetComponent("UIButton");
		
		float w = btnSprite.width * CONTROLLER.MinScaleRatio;
		float h = btnSprite.height * CONTROLLER.MinScaleRatio;
		//resize the sprite
		btnSprite.SetSize(w, h);
		
		//resize and reposition all titletxt
		int size;
		float posX;
		Vector3 pos;
		float posY;
		
		int i = 0;
		for(i = 0; i < TitleTxt.Length; i++)
		{
			// Empty title slots are allowed and skipped. The team and player arrays below need
			// every entry filled.
			if(TitleTxt[i] != null)
			{
				//--------------------------resize the TitleTxt--------------------------
				size = (int)(TitleTxt[i].characterSize * CONTROLLER.MinScaleRatio);
				TitleTxt[i].SetCharacterSize(size);
				
				//reposition the TitleTxt
				posX = TitleTxt[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
				pos = TitleTxt[i].gameObject.transform.localPosition;
				pos.x = posX;
				TitleTxt[i].gameObject.transform.localPosition = pos;
				
				posY = TitleTxt[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
				pos = TitleTxt[i].gameObject.transform.localPosition;
				pos.y = posY;
				TitleTxt[i].gameObject.transform.localPosition = pos;
			}
		}

		//NavigationBtns
		for(i = 0; i < NavigationBtns.Length; i++)
		{
			if(NavigationBtns[i] != null)
			{
				btnSprite = (UIButton)NavigationBtns[i].GetComponent("UIButton");
				// Each button carries its array index in Data, and all of them share the one
				// handler set below. Reordering NavigationBtns changes which index each button
				// reports.
				btnSprite.Data = i;	
				
				//set the dimension
				w = btnSprite.width * CONTROLLER.MinScaleRatio;
				h = btnSprite.height * CONTROLLER.MinScaleRatio;
				//resize the sprite
				btnSprite.SetSize(w, h);
				
				//it is also easer to have the listener function on the navigationbtn rather than the container
				btnSprite.SetValueChangedDelegate(_controller.BtnClicked);
				
				//position the navigation buttons
				posX = NavigationBtns[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
				pos = NavigationBtns[i].gameObject.transform.localPosition;
				pos.x = posX;
				NavigationBtns[i].gameObject.transform.localPosition = pos;
				
				posY = NavigationBtns[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
				pos = NavigationBtns[i].gameObject.transform.localPosition;
				pos.y = posY;
				NavigationBtns[i].gameObject.transform.localPosition = pos;
			}
		}
		
		//----------TeamLogoBG-----------
		//TeamSqaudBG
		//TeamFlag
		//TeamNameTxt
		//UserTeamPlayers
		//AITeamPlayers
		
		UIStateToggleBtn toggleBtn;
		
		for(i = 0; i < TeamLogoBG.Length; i++)
		{
			toggleBtn = (UIStateToggleBtn)TeamLogoBG[i].GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			//resize the sprite
			toggleBtn.SetSize(w, h);
			
			//reposition the team logo container
			posX = TeamLogoBG[i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = TeamLogoBG[i].transform.localPosition;
			pos.x = posX;
			TeamLogoBG[i].transform.localPosition = pos;
			
			posY = TeamLogoBG[i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = TeamLogoBG[i].transform.localPosition;
			pos.y = posY;
			TeamLogoBG[i].transform.localPosition = pos;
			
			toggleBtn = (UIStateToggleBtn)TeamSqaudBG[i].GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			//resize the sprite
			toggleBtn.SetSize(w, h);
			
			//reposition the team squad container
			posX = TeamSqaudBG[i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = TeamSqaudBG[i].transform.localPosition;
			pos.x = posX;
			TeamSqaudBG[i].transform.localPosition = pos;
			
			posY = TeamSqaudBG[i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = TeamSqaudBG[i].transform.localPosition;
			pos.y = posY;
			TeamSqaudBG[i].transform.localPosition = pos;
			
			
			//set flag size
			w = TeamFlag[i].width * CONTROLLER.MinScaleRatio;
			h = TeamFlag[i].height * CONTROLLER.MinScaleRatio;
			//resize the sprite
			TeamFlag[i].SetSize(w, h);
			
			//reposition the Flag
			posX = TeamFlag[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = TeamFlag[i].gameObject.transform.localPosition;
			pos.x = posX;
			TeamFlag[i].gameObject.transform.localPosition = pos;
			
			posY = TeamFlag[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = TeamFlag[i].gameObject.transform.localPosition;
			pos.y = posY;
			TeamFlag[i].gameObject.transform.localPosition = pos;
			
			// Flags only display a team; input is turned off so taps do not change the state
			// chosen in UpdateTeamSquad.
			TeamFlag[i].controlIsEnabled = false;
			
			//--------------------------resize the TeamNameTxt--------------------------
			size = (int)(TeamNameTxt[i].characterSize * CONTROLLER.MinScaleRatio);
			TeamNameTxt[i].SetCharacterSize(size);
			
			//reposition the TeamNameTxt
			posX = TeamNameTxt[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = TeamNameTxt[i].gameObject.transform.localPosition;
			pos.x = posX;
			TeamNameTxt[i].gameObject.transform.localPosition = pos;
			
			posY = TeamNameTxt[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = TeamNameTxt[i].gameObject.transform.localPosition;
			pos.y = posY;
			TeamNameTxt[i].gameObject.transform.localPosition = pos;
		}
		
		// One pass handles the user label and the AI label of the same row.
		for(i = 0; i < UserTeamPlayers.Length; i++)
		{
			//set the user team player txt size
			size = (int)(UserTeamPlayers[i].characterSize * CONTROLLER.MinScaleRatio);
			UserTeamPlayers[i].SetCharacterSize(size);
			
			//reposition the UserTeamPlayers
			posX = UserTeamPlayers[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = UserTeamPlayers[i].gameObject.transform.localPosition;
			pos.x = posX;
			UserTeamPlayers[i].gameObject.transform.localPosition = pos;
			
			posY = UserTeamPlayers[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = UserTeamPlayers[i].gameObject.transform.localPosition;
			pos.y = posY;
			UserTeamPlayers[i].gameObject.transform.localPosition = pos;
		
		
			//set the ai team player txt size
			size = (int)(AITeamPlayers[i].characterSize * CONTROLLER.MinScaleRatio);
			AITeamPlayers[i].SetCharacterSize(size);
				
			//reposition the AITeamPlayers
			posX = AITeamPlayers[i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = AITeamPlayers[i].gameObject.transform.localPosition;
			pos.x = posX;
			AITeamPlayers[i].gameObject.transform.localPosition = pos;
			
			posY = AITeamPlayers[i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = AITeamPlayers[i].gameObject.transform.localPosition;
			pos.y = posY;
			AITeamPlayers[i].gameObject.transform.localPosition = pos;
		}
	}

    public virtual void UpdateTeamSquad() 
	{
		// Slot 0 is the user's team and slot 1 the opponent. Flag state names are built from the
		// team index, so index 4 selects "State 4".
		TeamNameTxt[0].Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		TeamNameTxt[1].Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName.ToUpper();
		string a = null;
		a = "State " + CONTROLLER.myTeamIndex;
		TeamFlag[0].SetToggleState(a);
		a = "State " + CONTROLLER.opponentTeamIndex;
		TeamFlag[1].SetToggleState(a);
		
		// The row count comes from the user team only. The opponent's PlayerList and both label
		// arrays need at least that many entries, or the indexing throws.
		int tempAr = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].PlayerList.Length;
		for(int i = 0; i < tempAr; i++)
		{
			// Names are rewritten on every call, so the role suffixes below do not pile up when
			// the squad is updated again.
			if(UserTeamPlayers[i] != null)	UserTeamPlayers[i].Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].PlayerList[i].PlayerName;
			if(AITeamPlayers[i] != null)	AITeamPlayers[i].Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].PlayerList[i].PlayerName;

			// Roles are appended captain first, then keeper, so a player who is both reads "NAME
			// (C) (WK)".
			if(CONTROLLER.TeamList[CONTROLLER.myTeamIndex].CaptainIndex == i) UserTeamPlayers[i].Text += " (C)";
			if(CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].CaptainIndex == i) AITeamPlayers[i].Text += " (C)";
			if(CONTROLLER.TeamList[CONTROLLER.myTeamIndex].KeeperIndex == i) UserTeamPlayers[i].Text += " (WK)";
			if(CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].KeeperIndex == i) AITeamPlayers[i].Text += " (WK)";
		}
	}
}
