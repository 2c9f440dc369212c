/*
 * Sizes and places the preload screen's background, logo and progress bar for the current screen,
 * and slides the bar across when the view is shown. Awake parks the view at HIDEPOS except in the
 * CheckLicense and Preloader scenes. Start creates a PreloadModel and hands it this view.
 * PageLayout and Hide are public, so the model or other callers can drive layout and visibility.
 */
using UnityEngine;

[System.Serializable]
public class PreloadView : MonoBehaviour
{
    private PreloadModel _preloadModel;
    public GameObject PreloadBG;
    public GameObject PreloadBar;
    public GameObject NWLogo;
    
    protected void Awake()
    {
        if(Application.loadedLevelName != "CheckLicense" && Application.loadedLevelName != "Preloader")
        {
            gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
        }
    }
    
    protected void Start()
    {
        _preloadModel = new PreloadModel();
        _preloadModel.SetPreloadView(this);
    }
    
    public void PageLayout()
    {  
        var uiToggleSource = null as UIStateToggleBtn;
        var _width = 0.0f;
        var _height = 0.0f;
		
		// The background keeps its aspect and scales by the larger of the two ratios, e.g.
		// HeigthRatio 1.5 and WidthRatio 1.2 turn 100x200 into 150x300.
		if (CONTROLLER.HeigthRatio > CONTROLLER.WidthRatio)
		{
			if(PreloadBG != null)
	        {
	            uiToggleSource = PreloadBG.GetComponent<UIStateToggleBtn>() as UIStateToggleBtn;
	            _width = uiToggleSource.width * CONTROLLER.HeigthRatio;
				_height = uiToggleSource.height * CONTROLLER.HeigthRatio;
			    uiToggleSource.SetSize(_width,_height);
	        }
		}
		else
		{
			if(PreloadBG != null)
	        {
	            uiToggleSource = PreloadBG.GetComponent<UIStateToggleBtn>() as UIStateToggleBtn;
	            _width = uiToggleSource.width * CONTROLLER.WidthRatio;
				_height = uiToggleSource.height * CONTROLLER.WidthRatio;
			    uiToggleSource.SetSize(_width,_height);
	        }
		}
		
		if(NWLogo != null)
        {
            uiToggleSource = NWLogo.GetComponent<UIStateToggleBtn>() as UIStateToggleBtn;
            _width = uiToggleSource.width * CONTROLLER.MinScaleRatio;
			_height = uiToggleSource.height * CONTROLLER.MinScaleRatio;
		    uiToggleSource.SetSize(_width,_height);
		
		    // Integer division centres the logo at half the screen size and drops a half pixel on
		    // odd sizes, e.g. width 1025 gives x 512.
		    var _x = Screen.width/2;
		    var _pos = NWLogo.transform.localPosition;
		    _pos.x = _x;
		    NWLogo.transform.localPosition = _pos;
		    var _y = Screen.height/2;
		    _pos = NWLogo.transform.localPosition;
		    _pos.y = _y;
		    NWLogo.transform.localPosition = _pos;
        }
		
		if(PreloadBar != null)
        {
            uiToggleSource = PreloadBar.GetComponent<UIStateToggleBtn>() as UIStateToggleBtn;
            // The bar's width follows WidthRatio alone while its height uses MinScaleRatio, so its
            // proportions change with the screen's.
            _width = uiToggleSource.width * CONTROLLER.WidthRatio;
			_height = uiToggleSource.height * CONTROLLER.MinScaleRatio;
		    uiToggleSource.SetSize(_width,_height);
		
		    // The bar starts at minus half the screen on each axis, e.g. (-400, -240) on an
		    // 800x480 screen.
		    var _x_ =  0 - Screen.width/2;
		    var _pos = PreloadBar.transform.localPosition;
		    _pos.x = _x_;
		    PreloadBar.transform.localPosition = _pos;
		    var _y_ = 0 - Screen.height/2;
		    _pos = PreloadBar.transform.localPosition;
		    _pos.y = _y_;
		    PreloadBar.transform.localPosition = _pos;
        }
    }
	
	public void MoveProgressBar()
	{
		// The four-second tween works in world position rather than the local one PageLayout set.
		// It starts from wherever the bar is now, so a second call pushes it another 99% of the
		// width further.
		var moveWidth = Screen.width*0.99f;
		
		var newPos = PreloadBar.transform.position;
        newPos.x += moveWidth;
         
        iTween.MoveTo(PreloadBar,newPos,4);
	}
	
	
	public void Hide(bool @bool)
    {
        if (@bool == true)
        {
            gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
        }
        else
        {
            gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
            var _z = 0;
			var _pos = gameObject.transform.localPosition;
			_pos.z = _z;
			gameObject.transform.localPosition = _pos;
			
			MoveProgressBar();
        }
    }
}
