/*
 * Lays out the screen that offers to connect to Facebook and post a score, and forwards its
 * buttons to an FBController. Awake publishes the instance, creates the controller and parks the
 * view at CONTROLLER.HIDEPOS. Start then runs PageLayout. PageLayout scales the background, texts,
 * navigation buttons, back button and logo by CONTROLLER.MinScaleRatio, and it sets the two
 * message texts. Each navigation button carries its index as Data into FBSelected. HideLogOut can
 * later hide the third navigation entry.
 */
using System;
using UnityEngine;

[Serializable]
public class FBView : MonoBehaviour
{
    public GameObject FBBG;
    public SpriteText MenuTitle;
    public SpriteText FBText;
    public SpriteText NoteText;
    public GameObject[] NavigationBtns;
    public SpriteText[] NavigationTexts;
    public GameObject backBtn;
    public GameObject facebookLogo;
    private FBController _fbController;
    public static FBView instance;

    protected void Awake()
    {
        // The static instance is set in Awake, so other code can reach this view before its Start
        // runs. A second FBView would replace the reference.
        instance = this;
        // The controller is created in Awake rather than Start, so it already exists when
        // PageLayout binds the navigation and back handlers to it.
        _fbController = new FBController();
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }
    protected void Start()
    {
        PageLayout();
    }

    public virtual void PageLayout()
    {
        UIButton sprite = null;
        UIStateToggleBtn s = null;
        var posX = 0;
        var width = 0f;
        var height = 0f;
        int i;
        Vector3 position;
        sprite = (UIButton) FBBG.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        // posX is reused here as an integer character size. The scaled value is truncated, so 24 ×
        // 0.6 = 14.4 becomes 14.
        posX = (int) (MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
        MenuTitle.SetCharacterSize(posX);
        position = MenuTitle.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
        position = MenuTitle.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        MenuTitle.gameObject.transform.localPosition = position;
        posX = (int) (FBText.characterSize * CONTROLLER.MinScaleRatio);
        FBText.SetCharacterSize(posX);
        position = FBText.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        FBText.gameObject.transform.localPosition = position;
        position = FBText.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        FBText.gameObject.transform.localPosition = position;
        // The "\n" splits the prompt across two lines of the text sprite.
        FBText.Text = "Do you want to connect to" + "\n" + "facebook and post your score?";
        posX = (int) (NoteText.characterSize * CONTROLLER.MinScaleRatio);
        NoteText.SetCharacterSize(posX);
        position = NoteText.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        NoteText.gameObject.transform.localPosition = position;
        position = NoteText.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        NoteText.gameObject.transform.localPosition = position;
        NoteText.Text = "NOTE: Updates will be posted automatically on your wall." + "\n" + "You can disable updates from pause menu.";
        // NavigationTexts is indexed with the same i as NavigationBtns. It must therefore have at
        // least as many entries as NavigationBtns, and entries at the same index belong together.
        for (i = 0; i < NavigationBtns.Length; i++)
        {
            sprite = (UIButton) NavigationBtns[i].GetComponent("UIButton");
            // The button's index goes into Data, so the single FBSelected handler can tell the
            // buttons apart. An index of 0, for example, means the first entry.
            sprite.Data = i;
            sprite.SetValueChangedDelegate(new EZValueChangedDelegate(_fbController.FBSelected));
            width = sprite.width * CONTROLLER.MinScaleRatio;
            height = sprite.height * CONTROLLER.MinScaleRatio;
            sprite.SetSize(width, height);
            position = NavigationBtns[i].gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            NavigationBtns[i].gameObject.transform.localPosition = position;
            position = NavigationBtns[i].gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            NavigationBtns[i].gameObject.transform.localPosition = position;
            posX = (int) (NavigationTexts[i].characterSize * CONTROLLER.MinScaleRatio);
            NavigationTexts[i].SetCharacterSize(posX);
            position = NavigationTexts[i].gameObject.transform.localPosition;
            position.x = position.x * CONTROLLER.MinScaleRatio;
            NavigationTexts[i].gameObject.transform.localPosition = position;
            position = NavigationTexts[i].gameObject.transform.localPosition;
            position.y = position.y * CONTROLLER.MinScaleRatio;
            NavigationTexts[i].gameObject.transform.localPosition = position;
        }
        // The back button goes to the controller's BackClicked rather than to a method on the
        // view.
        sprite = (UIButton) backBtn.GetComponent("UIButton");
        sprite.SetValueChangedDelegate(new EZValueChangedDelegate(_fbController.BackClicked));
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        position = backBtn.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        backBtn.gameObject.transform.localPosition = position;
        position = backBtn.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        backBtn.gameObject.transform.localPosition = position;
        s = (UIStateToggleBtn) facebookLogo.GetComponent("UIStateToggleBtn");
        width = s.width * CONTROLLER.MinScaleRatio;
        height = s.height * CONTROLLER.MinScaleRatio;
        s.SetSize(width, height);
        position = facebookLogo.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        facebookLogo.transform.localPosition = position;
        position = facebookLogo.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        facebookLogo.transform.localPosition = position;
    }

    public virtual void HideLogOut()
    {
        // Index 2 is fixed, so both navigation arrays need at least three entries. The label is
        // set to a single space rather than cleared, which leaves the text sprite with content
        // while the button is hidden.
        var sprite = (UIButton) NavigationBtns[2].GetComponent("UIButton");
        sprite.Hide(true);
        NavigationTexts[2].Text = " ";
    }

    public virtual void Main()
    {
    }
}
