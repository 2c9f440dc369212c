/*
 * Shows the two teams that meet in the final and handles continuing or going back. Start registers
 * the view with MenuModel and runs PageLayout, which scales every element by
 * CONTROLLER.MinScaleRatio. PageLayout also disables the team toggles so they only display, and
 * empties the names. UpdateFinal, called separately once qualified teams exist, turns the
 * qualified team list into flag states and names. It also sets CONTROLLER.myTeamIndex and
 * opponentTeamIndex from positions stored in PlayerPrefs. Continue and Back pass the choice to
 * MenuModel.
 */
using System;
using UnityEngine;

[Serializable]
public class FinalView : MonoBehaviour
{
    public GameObject BG;
    public SpriteText MenuTitle;
    public SpriteText VsTitle;
    public GameObject ContinueBtn;
    public GameObject BackBtn;
    public FinalTeams[] Teams;

    protected void Awake()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }
    protected void Start()
    {
        // The view registers itself with MenuModel before layout, so MenuModel can later call
        // UpdateFinal on it.
        MenuModel.instance.SetFinalView(this);
        PageLayout();
    }

    private void PageLayout()
    {
        UIButton sprite = null;
        UIStateToggleBtn s = null;
        var width = 0f;
        var height = 0f;
        var posX = 0;
        var i = 0;
        Vector3 position;
        sprite = (UIButton) BG.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        posX = (int) (MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
        MenuTitle.SetCharacterSize(posX);
        position = MenuTitle.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
        position = MenuTitle.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
        posX = (int) (VsTitle.characterSize * CONTROLLER.MinScaleRatio);
        VsTitle.SetCharacterSize(posX);
        position = VsTitle.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        VsTitle.gameObject.transform.localPosition = position;
        position = VsTitle.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        VsTitle.gameObject.transform.localPosition = position;
        sprite = (UIButton) ContinueBtn.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        position = ContinueBtn.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        ContinueBtn.transform.localPosition = position;
        position = ContinueBtn.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        ContinueBtn.transform.localPosition = position;
        // Continue is bound only after the button has been scaled and moved. The order does not
        // change how the button behaves.
        sprite.SetValueChangedDelegate(new EZValueChangedDelegate(Continue));
        sprite = (UIButton) BackBtn.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        position = BackBtn.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        BackBtn.transform.localPosition = position;
        position = BackBtn.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        BackBtn.transform.localPosition = position;
        sprite.SetValueChangedDelegate(new EZValueChangedDelegate(Back));
        // Every FinalTeams entry needs TeamBG, TeamFlag and TeamName set, because each one is read
        // for every index.
        for (i = 0; i < Teams.Length; i++)
        {
            s = (UIStateToggleBtn) Teams[i].TeamBG.GetComponent("UIStateToggleBtn");
            width = s.width * CONTROLLER.MinScaleRatio;
            height = s.height * CONTROLLER.MinScaleRatio;
            s.SetSize(width, height);
            position = s.gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            s.gameObject.transform.localPosition = position;
            position = s.gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            s.gameObject.transform.localPosition = position;
            // Disabling the control keeps the toggle from reacting to taps, so it only shows the
            // state that UpdateFinal sets.
            s.controlIsEnabled = false;
            s = (UIStateToggleBtn) Teams[i].TeamFlag.GetComponent("UIStateToggleBtn");
            width = s.width * CONTROLLER.MinScaleRatio;
            height = s.height * CONTROLLER.MinScaleRatio;
            s.SetSize(width, height);
            position = s.gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            s.gameObject.transform.localPosition = position;
            position = s.gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            s.gameObject.transform.localPosition = position;
            s.controlIsEnabled = false;
            posX = (int) (Teams[i].TeamName.characterSize * CONTROLLER.MinScaleRatio);
            Teams[i].TeamName.SetCharacterSize(posX);
            position = Teams[i].TeamName.gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            Teams[i].TeamName.gameObject.transform.localPosition = position;
            position = Teams[i].TeamName.gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            Teams[i].TeamName.gameObject.transform.localPosition = position;
            // Names start empty, so no text shows until UpdateFinal fills them in.
            Teams[i].TeamName.Text = string.Empty;
        }
    }

    /// <summary>
    /// Uses the qualified team list from MenuModel, where each entry is a team index stored as a
    /// string. Entry i fills display slot i, so the list needs at least Teams.Length entries.
    /// </summary>
    public virtual void UpdateFinal()
    {
        string[] qTeams = new string[8];
        qTeams = MenuModel.instance.GetQualifiedTeams();
        var i = 0;
        int teamIndex;
        string str;
        for (i = 0; i < Teams.Length; i++)
        {
            Teams[i].TeamFlag.controlIsEnabled = false;
            // int.Parse throws on a non-numeric entry. The parsed value indexes
            // CONTROLLER.TeamList, so it must be a valid position in that list.
            teamIndex = int.Parse(qTeams[i]);
            // The toggle state name is built from the team index. For example, index 5 selects the
            // state "State 5".
            str = "State " + teamIndex;
            Teams[i].TeamFlag.SetToggleState(str);
            // The team's name is upper-cased for display.
            Teams[i].TeamName.Text = CONTROLLER.TeamList[teamIndex].teamName.ToUpper();
        }
        i = 0;
        // The stored value is a position in the qualified list, not a team index. For example,
        // with qTeams = {"3", "7"} and MyTeamPosition = 1, myTeamIndex becomes 7.
        // PlayerPrefs.GetInt returns 0 for a missing key, which would pick the first qualified
        // team.
        i = PlayerPrefs.GetInt("MyTeamPosition");
        CONTROLLER.myTeamIndex = int.Parse(qTeams[i]);
        i = PlayerPrefs.GetInt("OppTeamPosition");
        CONTROLLER.opponentTeamIndex = int.Parse(qTeams[i]);
    }

    public virtual void Continue(IUIObject Control)
    {
        // Continuing leaves the next step to MenuModel.PlayTournament. This view sets no match
        // state here beyond what UpdateFinal stored.
        MenuModel.instance.PlayTournament();
    }

    public virtual void Back(IUIObject Control)
    {
        MenuModel.instance.BackFromTournament();
    }

    public virtual void Main()
    {
    }
}
