/*
 * Drives a quick-match setup screen built from rows of arrow selectors. Row 0 picks the player's
 * team, row 1 the opponent and row 2 the overs count. Start creates a QuickPlayController and
 * registers with MenuModel. PageLayout, which this class never calls itself, scales the widgets,
 * wires the arrow, Back and Continue buttons to the controller, and ends by calling
 * DisplayQuickPlay. DisplayQuickPlay reads the shared CONTROLLER indices to show the current picks
 * and to switch arrows and Continue on or off, so the screen only reflects an index change after
 * it runs again.
 */
using UnityEngine;

[System.Serializable]
public class QuickPlayView : MonoBehaviour
{
	private MenuModel _menuModel;
	private QuickPlayController _controller;
	public GameObject QuickPlayBG;
	public SpriteText[] TitleTxt;
	public UIStateToggleBtn[] CountryToggleBtns;
	public UIButton[] LeftArrowBtns;
	public UIButton[] RightArrowBtns;
	public SpriteText[] ValueText;
	public GameObject BackBtn;
	public GameObject ContinueBtn;
	public GameObject FreeVersion;
	
	protected void Awake()
	{
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}
	protected void Start()
	{
		// The controller must exist before PageLayout runs, because the button delegates bind to
		// its methods.
		_controller = new QuickPlayController();
		_menuModel = MenuModel.instance;
		_menuModel.SetQuickPlayView(this);
	}
	public void PageLayout()
	{
		UIButton button;
		UIStateToggleBtn toggleBtn;
		float w;
		float h;
		int x;
		int i;
		Vector3 pos;
		button = (UIButton)QuickPlayBG.GetComponent("UIButton");
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w,h);
		
		for(i = 0; i < TitleTxt.Length; i++)
		{
			// Null entries in TitleTxt are skipped.
			if(TitleTxt[i] != null)
			{
				x = (int)(TitleTxt[i].characterSize * CONTROLLER.MinScaleRatio);
				TitleTxt[i].SetCharacterSize(x);
				pos = TitleTxt[i].gameObject.transform.localPosition;
				pos.x *= CONTROLLER.MinScaleRatio;
				pos.y *= CONTROLLER.MinScaleRatio;
				TitleTxt[i].gameObject.transform.localPosition = pos;
			}
		}
		
		// CountryToggleBtns sets the loop length, so LeftArrowBtns, RightArrowBtns and ValueText
		// need at least as many entries. Index i ties the four arrays into one selector row.
		for(i = 0; i < CountryToggleBtns.Length; i++)
		{
			toggleBtn = (UIStateToggleBtn)CountryToggleBtns[i].GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			toggleBtn.SetSize(w,h);
			
			pos = CountryToggleBtns[i].gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			CountryToggleBtns[i].gameObject.transform.localPosition = pos;
			
			button = (UIButton)LeftArrowBtns[i].GetComponent("UIButton");
			// Each arrow's Data holds its row index, and one controller handler serves every row.
			button.Data = i;
			w = button.width * CONTROLLER.MinScaleRatio;
			h = button.height * CONTROLLER.MinScaleRatio;
			button.SetSize(w,h);
			pos = LeftArrowBtns[i].gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			LeftArrowBtns[i].gameObject.transform.localPosition = pos;
			button.SetValueChangedDelegate(_controller.LeftArrowSelected);
			
			button = (UIButton)RightArrowBtns[i].GetComponent("UIButton");
			button.Data = i;
			w = button.width * CONTROLLER.MinScaleRatio;
			h = button.height * CONTROLLER.MinScaleRatio;
			button.SetSize(w,h);
			pos = RightArrowBtns[i].gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			RightArrowBtns[i].gameObject.transform.localPosition = pos;
			button.SetValueChangedDelegate(_controller.RightArrowSelected);
			
			x = (int)(ValueText[i].characterSize * CONTROLLER.MinScaleRatio);
			ValueText[i].SetCharacterSize(x);
			pos = ValueText[i].gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			ValueText[i].gameObject.transform.localPosition = pos;
		}
		button = (UIButton)BackBtn.GetComponent("UIButton");
		// Back and Continue are wrapped in lambdas because the controller methods take no control
		// argument.
		button.SetValueChangedDelegate(control => _controller.Back());
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w,h);
		pos = BackBtn.gameObject.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		BackBtn.gameObject.transform.localPosition = pos;
		button = (UIButton)ContinueBtn.GetComponent("UIButton");
		button.SetValueChangedDelegate(control => _controller.Continue());
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w,h);
		pos = ContinueBtn.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = pos;
		
		toggleBtn = (UIStateToggleBtn)FreeVersion.GetComponent("UIStateToggleBtn");
		w = toggleBtn.width * CONTROLLER.MinScaleRatio;
		h = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(w,h);
		pos = FreeVersion.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		FreeVersion.transform.localPosition = pos;
		// The free-version badge stays visible only when isFreeVersion and buyFullVersion are both
		// true.
		if(!CONTROLLER.isFreeVersion || !CONTROLLER.buyFullVersion)
			toggleBtn.Hide(true);
		// In the free version both overs arrows start locked. DisplayQuickPlay can re-enable the
		// left one once oversSelectedIndex is at least 1, but it never re-enables the right one
		// there.
		if(CONTROLLER.isFreeVersion == true)
		{
			RightArrowBtns[2].controlIsEnabled = false;
			LeftArrowBtns[2].controlIsEnabled = false;
		}		
		DisplayQuickPlay();
	}
	public void DisplayQuickPlay()
	{

		// An out-of-range index, such as a negative one for no pick, shows SELECT.
		if(CONTROLLER.myTeamIndex >= 0 && CONTROLLER.myTeamIndex < CONTROLLER.TeamList.Length)
			ValueText[0].Text = CONTROLLER.TeamList[CONTROLLER.myTeamIndex].teamName.ToUpper();
		else
			ValueText[0].Text = "SELECT";
		if(CONTROLLER.opponentTeamIndex >= 0 && CONTROLLER.opponentTeamIndex < CONTROLLER.TeamList.Length)
			ValueText[1].Text = CONTROLLER.TeamList[CONTROLLER.opponentTeamIndex].teamName.ToUpper();
		else
			ValueText[1].Text = "SELECT";
		if(CONTROLLER.oversSelectedIndex >= 0 && CONTROLLER.oversSelectedIndex < CONTROLLER.Overs.Length)
		{
			// Overs are padded to two digits, so 5 shows as "05" and 20 as "20". An out-of-range
			// oversSelectedIndex leaves the previous text in place.
			if(CONTROLLER.Overs[CONTROLLER.oversSelectedIndex] > 9)
				ValueText[2].Text = string.Empty + CONTROLLER.Overs[CONTROLLER.oversSelectedIndex];
			else
				ValueText[2].Text = "0" + CONTROLLER.Overs[CONTROLLER.oversSelectedIndex];
		}		
		// The left arrow is off when no lower index is left apart from the other team's pick: at
		// index 0 or below, or at 1 while the opponent holds 0. Example: mine 1 and opponent 0
		// disables it, while mine 2 and opponent 1 leaves it on.
		if(CONTROLLER.myTeamIndex < 1 || (CONTROLLER.myTeamIndex == 1 && CONTROLLER.opponentTeamIndex == 0))
			LeftArrowBtns[0].controlIsEnabled = false;
		else if(CONTROLLER.myTeamIndex > 0)
			LeftArrowBtns[0].controlIsEnabled = true;
		if(CONTROLLER.opponentTeamIndex < 1 || (CONTROLLER.opponentTeamIndex == 1 && CONTROLLER.myTeamIndex == 0))
			LeftArrowBtns[1].controlIsEnabled = false;
		else if(CONTROLLER.opponentTeamIndex > 0)
			LeftArrowBtns[1].controlIsEnabled = true;
		if(CONTROLLER.oversSelectedIndex < 1)
			LeftArrowBtns[2].controlIsEnabled = false;
		else
			LeftArrowBtns[2].controlIsEnabled = true;
		
		// The right arrow follows the mirror rule: it is off at the last team, or at the
		// second-to-last while the other side holds the last. Example: with 8 teams, mine 6 and
		// opponent 7 disables it.
		if((CONTROLLER.myTeamIndex >= CONTROLLER.TeamList.Length -1) || 
			(CONTROLLER.myTeamIndex == CONTROLLER.TeamList.Length -2 && CONTROLLER.opponentTeamIndex >= CONTROLLER.TeamList.Length -1))
			RightArrowBtns[0].controlIsEnabled = false;
		else if(CONTROLLER.myTeamIndex < CONTROLLER.TeamList.Length -1)
			RightArrowBtns[0].controlIsEnabled = true;
			
		if((CONTROLLER.opponentTeamIndex >= CONTROLLER.TeamList.Length -1) || 
			(CONTROLLER.opponentTeamIndex == CONTROLLER.TeamList.Length -2 && CONTROLLER.myTeamIndex >= CONTROLLER.TeamList.Length -1))
			RightArrowBtns[1].controlIsEnabled = false;
		else if(CONTROLLER.opponentTeamIndex < CONTROLLER.TeamList.Length -1)
			RightArrowBtns[1].controlIsEnabled = true;
		
		if(CONTROLLER.oversSelectedIndex >= CONTROLLER.Overs.Length -1)
			RightArrowBtns[2].controlIsEnabled = false;
		else if(!CONTROLLER.isFreeVersion)
			RightArrowBtns[2].controlIsEnabled = true;
		// Continue appears only once both teams have non-negative indices. It is deactivated
		// rather than disabled, so it leaves the screen.
		if(CONTROLLER.myTeamIndex < 0 || CONTROLLER.opponentTeamIndex < 0)
			ContinueBtn.active = false;
		else
			ContinueBtn.active = true;
	}
}
