/*
 * Lays out the tournament menu and wires its buttons. Awake parks the view at HIDEPOS. Start
 * creates a TournamentController, registers this view with the shared MenuModel and runs
 * PageLayout at once. PageLayout multiplies the size and position of the logo and of each menu
 * button and title by CONTROLLER.MinScaleRatio, and routes button clicks to the controller's
 * _MenuSelected.
 */
using UnityEngine;

[System.Serializable]
public class TournamentMenuView : MonoBehaviour
{
    private MenuModel _model;
    private TournamentController _controller;
    public GameObject Logo;
    public GameObject[] MenuBtns;
    public SpriteText[] MenuTitle;

    protected void Awake()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }

    protected void Start()
    {
        _controller = new TournamentController();
        _model = MenuModel.instance;
        _model.SetTournamentMenuView(this);
        PageLayout();
    }
	
	void PageLayout()
	{  
		var uiButtonSource = null as UIButton;
		var _width = 0.0f;
		var _height = 0.0f;
		var _charWidth = 0;
		var _i = 0;
		
		// Logo has no null check and must carry a UIButton; e.g. a position of (200, 80) at ratio
		// 0.5 becomes (100, 40).
		uiButtonSource = Logo.GetComponent("UIButton") as UIButton;
        _width = uiButtonSource.width * CONTROLLER.MinScaleRatio;
        _height = uiButtonSource.height * CONTROLLER.MinScaleRatio;
        uiButtonSource.SetSize(_width,_height);
		
		var _x = Logo.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		var _pos = Logo.transform.localPosition;
		_pos.x = _x;
		Logo.transform.localPosition = _pos;
		var _y = Logo.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		_pos = Logo.transform.localPosition;
		_pos.y = _y;
		Logo.transform.localPosition = _pos;
		uiButtonSource.SetSize(_width,_height);

        _i = 0;
        for (; _i < MenuBtns.Length; _i++)
        {
            // A button is laid out and wired only when the title at its index is set, so MenuTitle
            // must be at least as long as MenuBtns.
            if(MenuTitle[_i] != null)
            {
                uiButtonSource = MenuBtns[_i].GetComponent("UIButton") as UIButton;
                _width = uiButtonSource.width * CONTROLLER.MinScaleRatio;
                _height = uiButtonSource.height * CONTROLLER.MinScaleRatio;
                uiButtonSource.SetSize(_width,_height);
                _x = MenuBtns[_i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
				_pos = MenuBtns[_i].transform.localPosition;
				_pos.x = _x;
				MenuBtns[_i].transform.localPosition = _pos;
				_y = MenuBtns[_i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
				_pos = MenuBtns[_i].transform.localPosition;
				_pos.y = _y;
				MenuBtns[_i].transform.localPosition = _pos;
                // Data holds the index so _MenuSelected can tell which button was pressed.
                uiButtonSource.Data = _i;
                uiButtonSource.SetValueChangedDelegate(_controller._MenuSelected);
                // The cast truncates the scaled character size, e.g. 30 at 0.75 gives 22.5 and
                // becomes 22.
                _charWidth = (int)(MenuTitle[_i].characterSize * CONTROLLER.MinScaleRatio);
                MenuTitle[_i].SetCharacterSize (_charWidth);
				
				_x = MenuTitle[_i].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			    _pos = MenuTitle[_i].gameObject.transform.localPosition;
			    _pos.x = _x;
			    MenuTitle[_i].gameObject.transform.localPosition = _pos;
			    _y = MenuTitle[_i].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			    _pos = MenuTitle[_i].gameObject.transform.localPosition;
			    _pos.y = _y;
			    MenuTitle[_i].gameObject.transform.localPosition = _pos;
            }
        }
	}
}
