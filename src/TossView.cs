/*
 * Lays out and fills the toss screen. Awake parks the view at HIDEPOS. Start creates a
 * TossController, takes the shared MenuModel and registers this view with it. PageLayout scales
 * every assigned element by CONTROLLER.MinScaleRatio and routes navigation clicks to the
 * controller, so it needs Start to have run first. UpdateTossScreen writes a fresh toss result
 * into the shared CONTROLLER state, shows the matching buttons and text, and sets both team names
 * and flags from the team indexes.
 */
using UnityEngine;

[System.Serializable]
public class TossView : MonoBehaviour
{
    private MenuModel _model;
    private TossController _controller;
    public GameObject TossBG;
    public SpriteText [] TitleTxt;

    public UIButton [] NavigationBtns;
    public SpriteText ResultText;
    public GameObject [] TeamLogoBG;
    public UIStateToggleBtn [] TeamFlag;
    public SpriteText [] TeamNameTxt;

    protected void Awake()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }

    protected void Start()
    {
        _controller = new TossController();
        _model = MenuModel.instance;
        _model.SetTossView(this);
    }
    
    public void PageLayout()
    {  
        var uiButtonSource = null as UIButton;

        var _width = 0.0f;
        var _height = 0.0f;
        var _charWidth = 0;
        var _i = 0;

        // TossBG is read without a null check, so it must be assigned; its size is multiplied by
        // MinScaleRatio, e.g. 400x300 at ratio 0.75 becomes 300x225.
        uiButtonSource = TossBG.GetComponent("UIButton") as UIButton;
        _width = uiButtonSource.width * CONTROLLER.MinScaleRatio;
        _height = uiButtonSource.height * CONTROLLER.MinScaleRatio;
        uiButtonSource.SetSize(_width,_height);

        _i = 0;
        for (; _i < TitleTxt.Length; _i++)
        {
            if(TitleTxt[_i] != null)
            {
                // The cast truncates, e.g. characterSize 25 at ratio 1.5 gives 37.5 and becomes
                // 37. Positions scale from their current value, so running PageLayout twice
                // compounds the scaling.
                _charWidth = (int)(TitleTxt[_i].characterSize * CONTROLLER.MinScaleRatio);
                TitleTxt[_i].SetCharacterSize(_charWidth);
				
				var _x = 0f;
				var _y = 0f;
				
				_x = TitleTxt[_i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    var _pos = TitleTxt[_i].gameObject.transform.localPosition;
			    _pos.x = _x;
			    TitleTxt[_i].gameObject.transform.localPosition = _pos;
			    _y = TitleTxt[_i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = TitleTxt[_i].gameObject.transform.localPosition;
			    _pos.y = _y;
			    TitleTxt[_i].gameObject.transform.localPosition = _pos;
            }
        }

        _i = 0;
        for (; _i < NavigationBtns.Length; _i++)
        {
            if(NavigationBtns[_i] != null)
            {
                uiButtonSource = NavigationBtns[_i].GetComponent("UIButton") as UIButton;
                // Data carries the button's index into BtnClicked, so the handler can tell the
                // buttons apart by their array position.
                uiButtonSource.Data = _i;

                _width = uiButtonSource.width * CONTROLLER.MinScaleRatio;
                _height = uiButtonSource.height * CONTROLLER.MinScaleRatio;
                uiButtonSource.SetSize(_width,_height);
                uiButtonSource.SetValueChangedDelegate(_controller.BtnClicked);
				
				var _x = 0f;
				var _y = 0f;
				
				_x = NavigationBtns[_i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    var _pos = NavigationBtns[_i].gameObject.transform.localPosition;
			    _pos.x = _x;
			    NavigationBtns[_i].gameObject.transform.localPosition = _pos;
			    _y = NavigationBtns[_i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = NavigationBtns[_i].gameObject.transform.localPosition;
			    _pos.y = _y;
			    NavigationBtns[_i].gameObject.transform.localPosition = _pos;
            }
        }

        if(ResultText !=  null )
        {
            _charWidth = (int)(ResultText.characterSize * CONTROLLER.MinScaleRatio);
            ResultText.SetCharacterSize(_charWidth);
			
			var _x = 0f;
		    var _y = 0f;
			
			_x = ResultText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		    var _pos = ResultText.gameObject.transform.localPosition;
		    _pos.x = _x;
		    ResultText.gameObject.transform.localPosition = _pos;
		    _y = ResultText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		    _pos = ResultText.gameObject.transform.localPosition;
		    _pos.y = _y;
		    ResultText.gameObject.transform.localPosition = _pos;
        }


        var uitogglebtnSource = null as UIStateToggleBtn;
       _i = 0;
        for (; _i < TeamLogoBG.Length; _i++)
        {
			if(TeamLogoBG[_i] != null)
            {
                // TeamFlag and TeamNameTxt are read at the same index without their own null
                // checks, so each must have an entry wherever TeamLogoBG has one.
                uitogglebtnSource = TeamLogoBG[_i].GetComponent("UIStateToggleBtn") as UIStateToggleBtn;

                _width = uitogglebtnSource.width * CONTROLLER.MinScaleRatio;
                _height = uitogglebtnSource.height * CONTROLLER.MinScaleRatio;
                uitogglebtnSource.SetSize(_width,_height);
				
				
				var _x = 0f;
				var _y = 0f;
				
				_x = TeamLogoBG[_i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    var _pos = TeamLogoBG[_i].transform.localPosition;
			    _pos.x = _x;
			    TeamLogoBG[_i].transform.localPosition = _pos;
			    _y = TeamLogoBG[_i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = TeamLogoBG[_i].transform.localPosition;
			    _pos.y = _y;
			    TeamLogoBG[_i].transform.localPosition = _pos;

                _width = TeamFlag[_i].width * CONTROLLER.MinScaleRatio;
                _height = TeamFlag[_i].height * CONTROLLER.MinScaleRatio;
                TeamFlag[_i].SetSize(_width,_height);
				
				_x = TeamFlag[_i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    _pos = TeamFlag[_i].gameObject.transform.localPosition;
			    _pos.x = _x;
			    TeamFlag[_i].gameObject.transform.localPosition = _pos;
			    _y = TeamFlag[_i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = TeamFlag[_i].gameObject.transform.localPosition;
			    _pos.y = _y;
			    TeamFlag[_i].gameObject.transform.localPosition = _pos;
			   
			    // The flags only display a team, so they are turned off as controls.
			    TeamFlag[_i].controlIsEnabled = false;

                _charWidth = (int)(TeamNameTxt[_i].characterSize * CONTROLLER.MinScaleRatio);
                TeamNameTxt[_i].SetCharacterSize(_charWidth);
				
				_x = TeamNameTxt[_i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    _pos = TeamNameTxt[_i].gameObject.transform.localPosition;
			    _pos.x = _x;
			    TeamNameTxt[_i].gameObject.transform.localPosition = _pos;
			    _y = TeamNameTxt[_i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = TeamNameTxt[_i].gameObject.transform.localPosition;
			    _pos.y = _y;
			    TeamNameTxt[_i].gameObject.transform.localPosition = _pos;
			}
        }
    }

    public void UpdateTossScreen()
    {
		// Random.Range with int bounds excludes the upper one, so tossWonBy is 0 when the player
		// wins or 1 when the opponent wins, and meFirstBatting is likewise 0 or 1.
		var teamName = "" ;
		// The coin is tossed each time the screen is refreshed; an opponent who wins it picks at once.
		CONTROLLER.tossWonBy = Random.Range(0, 2);
		if (CONTROLLER.tossWonBy == 1) CONTROLLER.meFirstBatting = Random.Range(0, 2);
        if (CONTROLLER.tossWonBy == 0)
        {
            ResultText.Text = "You have Won"+"\n"+"    the toss,"+"\n"+"   choose...";
            // The player chooses with buttons 0 and 1 while button 3 is hidden. Button 2 is left
            // as it was, and meFirstBatting keeps its earlier value on this path.
            NavigationBtns[0].Hide(false);
            NavigationBtns[1].Hide(false);
            NavigationBtns[3].Hide(true);
        }
        else if(CONTROLLER.tossWonBy == 1)
        {
				NavigationBtns[0].Hide(true);
            	NavigationBtns[1].Hide(true);
            	// Only button 3 is offered, since the opponent's choice is already made.
            	NavigationBtns[3].Hide(false);
            teamName = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName;
            // meFirstBatting 0 is shown as the opponent batting first, and 1 as the opponent
            // bowling first.
            if (CONTROLLER.meFirstBatting == 0)
            {
                ResultText.Text = ""+teamName.ToUpper()+" have Won" + "\n" +  "    the toss and" + "\n" + "elected to bat first";
            }
            else
            {
                ResultText.Text = "" +teamName.ToUpper()+ " have Won" + "\n" + "    the toss and" + "\n" + "elected to bowl first";
            }
        }
		
        TeamNameTxt[0].Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
        TeamNameTxt[1].Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName.ToUpper();
		
        string teamState = null;
		// Flag states are named by team index, e.g. team 3 selects "State 3", so the toggle's
		// states must follow the order of CONTROLLER.TeamList.
		teamState = "State "+CONTROLLER.myTeamIndex;
		TeamFlag[0].SetToggleState(teamState);
		
	    teamState = null;
		teamState = "State "+CONTROLLER.opponentTeamIndex;
		TeamFlag[1].SetToggleState(teamState);
    }
}
