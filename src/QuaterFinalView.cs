/*
 * Lays out and fills a knockout-bracket screen. Awake parks the object at CONTROLLER.HIDEPOS.
 * Start registers it with MenuModel and then scales the assigned widgets by
 * CONTROLLER.MinScaleRatio. UpdateQuaterFinal later fills each team slot from MenuModel's
 * qualified-team list and turns the saved slot positions into the player and opponent team
 * indices. Continue and Back only forward to MenuModel.
 */
using UnityEngine;

[System.Serializable]
public class QuaterFinalView : MonoBehaviour
{
	public GameObject BG;
	public SpriteText MenuTitle;
	public GameObject GroupLine;
	public GameObject ContinueBtn;
	public GameObject BackBtn;
	public QuaterFinalTeams[] Teams;
	protected void Awake()
	{
		// Keeps the view out of sight; nothing in this class moves it back into view.
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}
	protected void Start()
	{
		// Registration runs before layout, so MenuModel holds the reference even while the widgets
		// are still unscaled.
		MenuModel.instance.SetQuaterFinalView(this);
		PageLayout();
	}
	/// <summary>
	/// Scales each widget's size and local x and y by MinScaleRatio and leaves z as it is. Example:
	/// at ratio 0.5, a 200x100 button at (40, 80) becomes 100x50 at (20, 40). Character sizes are
	/// truncated to int, so 25 * 0.5 gives 12.
	/// </summary>
	private void PageLayout()
	{
		UIButton button;
		UIStateToggleBtn toggleBtn;
		float w;
	float h;
	int x;
	int i;
		Vector3 pos;
		button = (UIButton)BG.GetComponent("UIButton");
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w, h);
		x = (int)(MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
		MenuTitle.SetCharacterSize(x);
		pos = MenuTitle.gameObject.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		MenuTitle.gameObject.transform.localPosition = pos;
		toggleBtn = (UIStateToggleBtn)GroupLine.GetComponent("UIStateToggleBtn");
		w = toggleBtn.width * CONTROLLER.MinScaleRatio;
		h = toggleBtn.height * CONTROLLER.MinScaleRatio;
		toggleBtn.SetSize(w, h);
		pos = GroupLine.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		GroupLine.transform.localPosition = pos;
		// The group line is display-only: input is off and it is pinned to its first state.
		toggleBtn.controlIsEnabled = false;
		toggleBtn.SetToggleState("State 0");
		button = (UIButton)ContinueBtn.GetComponent("UIButton");
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w, h);
		pos = ContinueBtn.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		ContinueBtn.transform.localPosition = pos;
		button.SetValueChangedDelegate(Continue);
		button = (UIButton)BackBtn.GetComponent("UIButton");
		w = button.width * CONTROLLER.MinScaleRatio;
		h = button.height * CONTROLLER.MinScaleRatio;
		button.SetSize(w, h);
		pos = BackBtn.transform.localPosition;
		pos.x *= CONTROLLER.MinScaleRatio;
		pos.y *= CONTROLLER.MinScaleRatio;
		BackBtn.transform.localPosition = pos;
		button.SetValueChangedDelegate(Back);
		// Team backgrounds and flags are also made non-interactive, so the bracket cannot be
		// clicked.
		for(i = 0; i < Teams.Length; i++)
		{
			toggleBtn = (UIStateToggleBtn)Teams[i].TeamBG.GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			toggleBtn.SetSize(w, h);
			pos = toggleBtn.gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			toggleBtn.gameObject.transform.localPosition = pos;
			toggleBtn.controlIsEnabled = false;
			
			toggleBtn = (UIStateToggleBtn)Teams[i].TeamFlag.GetComponent("UIStateToggleBtn");
			w = toggleBtn.width * CONTROLLER.MinScaleRatio;
			h = toggleBtn.height * CONTROLLER.MinScaleRatio;
			toggleBtn.SetSize(w, h);
			pos = toggleBtn.gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			toggleBtn.gameObject.transform.localPosition = pos;
			toggleBtn.controlIsEnabled = false;
			
			x = (int)(Teams[i].TeamName.characterSize * CONTROLLER.MinScaleRatio);
			Teams[i].TeamName.SetCharacterSize(x);
			pos = Teams[i].TeamName.gameObject.transform.localPosition;
			pos.x *= CONTROLLER.MinScaleRatio;
			pos.y *= CONTROLLER.MinScaleRatio;
			Teams[i].TeamName.gameObject.transform.localPosition = pos;
			// Names start blank and are filled by UpdateQuaterFinal.
			Teams[i].TeamName.Text = string.Empty;
		}
	}
	/// <summary>
	/// Each qualified entry is a team index held as a string, and int.Parse throws on non-numeric
	/// text. Example: entry "3" sets the flag toggle to "State 3" and shows TeamList[3]'s name in
	/// upper case.
	/// </summary>
	public void UpdateQuaterFinal()
	{
		var allTeams = new string[8];
		allTeams = MenuModel.instance.GetQualifiedTeams();
		for(int i = 0;i < Teams.Length; i++)
		{
			Teams[i].TeamFlag.controlIsEnabled = false;
			var temp= int.Parse(allTeams[i]);
			var current = "State " + temp;
			Teams[i].TeamFlag.SetToggleState(current);
			Teams[i].TeamName.Text = CONTROLLER.TeamList[temp].teamName.ToUpper();
		}
		var j = 0;
		// The stored values are slot positions in the qualified list, not team indices, so they
		// are mapped through allTeams. A missing key reads as 0, which is the first slot.
		j = PlayerPrefs.GetInt("MyTeamPosition");
		CONTROLLER.myTeamIndex = int.Parse(allTeams[j]);
		j = PlayerPrefs.GetInt("OppTeamPosition");
		CONTROLLER.opponentTeamIndex = int.Parse(allTeams[j]);
	}
	public void Continue(IUIObject Control)
	{
		MenuModel.instance.PlayTournament();
	}
	public void Back(IUIObject Control)
	{
		MenuModel.instance.BackFromTournament();
	}
}
