/*
 * Lays out the team picking screen and routes its input to a CountrySelectionController. Awake
 * places the view at CONTROLLER.HIDEPOS. Start creates the controller and then runs PageLayout.
 * PageLayout multiplies the size, character size and local position of every element by
 * CONTROLLER.MinScaleRatio. It binds the back button to the controller's Back and each team's logo
 * background to TeamSelected. The controller must exist before layout runs, because the delegates
 * are built from it.
 */
using System;
using UnityEngine;

[Serializable]
public class CountrySelectionView : MonoBehaviour
{
    private CountrySelectionController _controller;
    public GameObject BG;
    public SpriteText MenuTitle;
    public GameObject BackBtn;
    public Team[] Teams;

    protected void Awake()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }
    protected void Start()
    {
        // The controller has to be created before PageLayout, because PageLayout builds delegates
        // from _controller.Back and _controller.TeamSelected. With a null controller, building
        // those delegates would fail.
        _controller = new CountrySelectionController();
        PageLayout();
    }

    private void PageLayout()
    {
        UIButton sprite = null;
        UIStateToggleBtn btn = null;
        var width = 0f;
        var height = 0f;
        var posX = 0;
        var i = 0;
        Vector3 position;
        sprite = (UIButton) BG.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        // Character size is cast to int, so the fraction is dropped. For example, 30 × 0.75 = 22.5
        // gives a size of 22.
        posX = (int) (MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
        MenuTitle.SetCharacterSize(posX);
        position = MenuTitle.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
        position = MenuTitle.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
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
        // Back taps on this screen go to the controller, not to a method on the view.
        sprite.SetValueChangedDelegate(new EZValueChangedDelegate(_controller.Back));
        // Each Team entry needs its LogoBG, TeamFlag and TeamName set, because every one of them
        // is read for every index. An empty Teams array leaves only the background, title and back
        // button laid out.
        for (i = 0; i < Teams.Length; i++)
        {
            btn = (UIStateToggleBtn) Teams[i].LogoBG.GetComponent("UIStateToggleBtn");
            width = btn.width * CONTROLLER.MinScaleRatio;
            height = btn.height * CONTROLLER.MinScaleRatio;
            btn.SetSize(width, height);
            position = Teams[i].LogoBG.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            Teams[i].LogoBG.transform.localPosition = position;
            position = Teams[i].LogoBG.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            Teams[i].LogoBG.transform.localPosition = position;
            // The array index is stored in the button's Data. TeamSelected can then tell which
            // team was tapped. Only LogoBG gets a handler; the flag and name are only scaled.
            btn.Data = i;
            btn.SetValueChangedDelegate(new EZValueChangedDelegate(_controller.TeamSelected));
            btn = (UIStateToggleBtn) Teams[i].TeamFlag.GetComponent("UIStateToggleBtn");
            width = btn.width * CONTROLLER.MinScaleRatio;
            height = btn.height * CONTROLLER.MinScaleRatio;
            btn.SetSize(width, height);
            position = Teams[i].TeamFlag.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            Teams[i].TeamFlag.transform.localPosition = position;
            position = Teams[i].TeamFlag.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            Teams[i].TeamFlag.transform.localPosition = position;
            posX = (int) (Teams[i].TeamName.characterSize * CONTROLLER.MinScaleRatio);
            Teams[i].TeamName.SetCharacterSize(posX);
            position = Teams[i].TeamName.gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            Teams[i].TeamName.gameObject.transform.localPosition = position;
            position = Teams[i].TeamName.gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            Teams[i].TeamName.gameObject.transform.localPosition = position;
        }
    }

    public virtual void Main()
    {
    }
}
