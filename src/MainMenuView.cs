/*
 * Lays out the main menu screen by scaling its buttons, labels and AR toggle by
 * CONTROLLER.MinScaleRatio and wiring their click handlers to a MainMenuController. Awake parks
 * the view at CONTROLLER.HIDEPOS. Start creates the controller and registers the view with the
 * MenuModel singleton. PageLayout is not called from this class and must run after Start, because
 * it hands _mainMenuController's methods to the buttons. CONTROLLER flags for the free, full and
 * web versions decide which purchase, link and menu entries stay visible.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuView : MonoBehaviour{

private MenuModel _mainMenuModel;
private MainMenuController _mainMenuController;
public GameObject MenuBG ;
/// <summary>
/// These are the main menu entries. Each button's index is stored as its Data, and MenuTxts must
/// hold a label at the same index.
/// </summary>
public GameObject[] MenuBtns;
public SpriteText[] MenuTxts;
public GameObject FullVersionBtn;
public GameObject FullVersion;
public GameObject ARBtn;
public SpriteText ARTxt;
public SpriteText ARTitle;
public UIStateToggleBtn BWLink;

protected virtual void Awake(){	
	gameObject.transform.localPosition = CONTROLLER.HIDEPOS; 
	}

protected virtual void Start(){
  _mainMenuController = new MainMenuController();	
  _mainMenuModel = MenuModel.instance;
  _mainMenuModel.SetMainMenuView(this);
}

public virtual void PageLayout(){
  Vector3 pos;

// hide assigns its argument straight to active on the AR button, text and title. Passing false
// here leaves all three disabled while the rest of the layout runs.
hide(false);

  if(MenuBG != null){
	UIButton MenuBGBtn = (MenuBG.GetComponent("UIButton")) as UIButton;
	float MenuBGWidth = (MenuBGBtn.width*CONTROLLER.MinScaleRatio);
	float MenuBGHeight = (MenuBGBtn.height*CONTROLLER.MinScaleRatio);
	MenuBGBtn.SetSize(MenuBGWidth,MenuBGHeight);
	// This converts an x authored against the reference width GLOBAL.WIDTH to the real screen
	// width. For example, x = 100 with a reference width of 480 becomes about 133 on a 640-pixel
	// screen. The y value is converted the same way against GLOBAL.HEIGHT.
	float MenuBGPosX = (Screen.width*MenuBG.transform.localPosition.x/GLOBAL.WIDTH);
	pos = MenuBG.transform.localPosition;
	pos.x = MenuBGPosX;
	MenuBG.transform.localPosition = pos;
	float MenuBGPosY = (Screen.height*MenuBG.transform.localPosition.y/GLOBAL.HEIGHT);
	pos = MenuBG.transform.localPosition;
	pos.y = MenuBGPosY;
	MenuBG.transform.localPosition = pos;
	}
	int itr;
	// Sizes and positions are scaled from their current values, so a second call to PageLayout
	// would scale the already-scaled values again.
	for(itr=0; itr<MenuBtns.Length; itr++){
	UIButton AnimBtn = (MenuBtns[itr].GetComponent("UIButton")) as UIButton;
    AnimBtn.Data = itr;
    // All entries share the MenuSelected handler, and only the Data set above tells them apart.
    AnimBtn.SetValueChangedDelegate(_mainMenuController.MenuSelected); 
	float AnimBtnwidth = (AnimBtn.width*CONTROLLER.MinScaleRatio);
	float AnimBtnheight = (AnimBtn.height*CONTROLLER.MinScaleRatio);
	AnimBtn.SetSize(AnimBtnwidth,AnimBtnheight);
	// X is pinned to 0 so every entry lines up on its parent's vertical axis, and only y is
	// scaled.
	int MenuBtnsPosX = 0;
	pos = MenuBtns[itr].transform.localPosition;
	pos.x = MenuBtnsPosX;
	MenuBtns[itr].transform.localPosition = pos;
	float MenuBtnsPosY = (MenuBtns[itr].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
	pos = MenuBtns[itr].gameObject.transform.localPosition;
	pos.y = MenuBtnsPosY;
	MenuBtns[itr].gameObject.transform.localPosition = pos;
	
	// The cast truncates: a size of 22 at a ratio of 0.75 gives 16.5, which becomes 16.
	int ResizeTextValue = (int)(MenuTxts[itr].characterSize*CONTROLLER.MinScaleRatio);
	MenuTxts[itr].SetCharacterSize(ResizeTextValue);
	float MenuTxtsPosX = (MenuTxts[itr].gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
	pos = MenuTxts[itr].gameObject.transform.localPosition;
	pos.x = MenuTxtsPosX;
	MenuTxts[itr].gameObject.transform.localPosition = pos;
	float MenuTxtsPosY = (MenuTxts[itr].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
	pos = MenuTxts[itr].gameObject.transform.localPosition;
	pos.y = MenuTxtsPosY;
	MenuTxts[itr].gameObject.transform.localPosition = pos;	
	}
	//AR Button
	UIButton ARBtn2 = (ARBtn.GetComponent("UIButton")) as UIButton;
	float ARBtnwidth = (ARBtn2.width*CONTROLLER.MinScaleRatio);
	float ARBtnheight = (ARBtn2.height*CONTROLLER.MinScaleRatio);
	ARBtn2.SetSize(ARBtnwidth,ARBtnheight);
	float ARBtnPosX = (ARBtn.transform.localPosition.x*CONTROLLER.MinScaleRatio);
	pos = ARBtn.transform.localPosition;
	pos.x = ARBtnPosX;
	ARBtn.transform.localPosition = pos;
	float ARBtnPosY = (ARBtn.transform.localPosition.y*CONTROLLER.MinScaleRatio);
	pos = ARBtn.transform.localPosition;
	pos.y = ARBtnPosY;
	ARBtn.transform.localPosition = pos;
	ARBtn2.SetValueChangedDelegate(_mainMenuController.ARSelected); 	
	
	int ARTxtChangevalue = (int)(ARTxt.characterSize*CONTROLLER.MinScaleRatio);
	ARTxt.SetCharacterSize(ARTxtChangevalue);
	float ARTxtPosX = (ARTxt.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
	pos = ARTxt.gameObject.transform.localPosition;
	pos.x = ARTxtPosX;
	ARTxt.gameObject.transform.localPosition = pos;
	float ARTxtPosY = (ARTxt.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
	pos = ARTxt.gameObject.transform.localPosition;
	pos.y = ARTxtPosY;
	ARTxt.gameObject.transform.localPosition = pos;	
	
  // An ARModeSelected value of 0 shows OFF, and any other value shows ON.
  if(CONTROLLER.ARModeSelected == 0)
       ARTxt.Text = "OFF";
    else
       ARTxt.Text = "ON";
	   
	int ARTitleChangeValue = (int)(ARTitle.characterSize*CONTROLLER.MinScaleRatio);
	ARTitle.SetCharacterSize(ARTitleChangeValue);
	float ARTitlePosX = (ARTitle.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
	pos = ARTitle.gameObject.transform.localPosition;
	pos.x = ARTitlePosX;
	ARTitle.gameObject.transform.localPosition = pos;
	float ARTitlePosY = (ARTitle.gameObject.transform.localPosition.y);
	pos = ARTitle.gameObject.transform.localPosition;
	pos.y = ARTitlePosY;
	ARTitle.gameObject.transform.localPosition = pos;
	
	//Buy full Version Btn
	UIStateToggleBtn buyBtn = FullVersionBtn.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
	float buywidth = (buyBtn.width*CONTROLLER.MinScaleRatio); 
	float buyheight = (buyBtn.height*CONTROLLER.MinScaleRatio);
	buyBtn.SetSize(buywidth,buyheight);
	
	//full Version Label
	pos = FullVersion.transform.localPosition;
	// The label and the buy button are placed from the screen size instead of the ratio. On a
	// 480x320 screen the label sits at (240, -160) and the button 30 pixels further left.
	pos.x = (float)(Screen.width/2);	
	FullVersion.transform.localPosition = pos;
	pos = FullVersion.transform.localPosition;
	pos.y = (float)(0-Screen.height/2);
	FullVersion.transform.localPosition = pos;

	float bWidth = (BWLink.width*CONTROLLER.MinScaleRatio); 
	float bHeight = (BWLink.height*CONTROLLER.MinScaleRatio);
	BWLink.SetSize(bWidth,bHeight);
	float BWLinkPosX = (BWLink.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
	pos = BWLink.gameObject.transform.localPosition;
	pos.x = BWLinkPosX;
	BWLink.gameObject.transform.localPosition = pos;
	float BWLinkPos = (BWLink.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
	pos = BWLink.gameObject.transform.localPosition;
	pos.y = BWLinkPos;
	BWLink.gameObject.transform.localPosition = pos;	
	// The item argument is ignored, and every press calls CONTROLLER.OpenBWLink.
	BWLink.SetValueChangedDelegate(delegate(IUIObject item){CONTROLLER.OpenBWLink();});

	//Btn
	UIButton AnimBtn2 = (FullVersion.GetComponent("UIButton")) as UIButton;
	// Data is one past the last regular entry index, so with five menu entries this button reports
	// 5 to MenuSelected.
	AnimBtn2.Data = MenuBtns.Length;
	AnimBtn2.SetValueChangedDelegate(_mainMenuController.MenuSelected); 	
	float AnimBtnwidth1 = (AnimBtn2.width*CONTROLLER.MinScaleRatio);
	float AnimBtnheight1 = (AnimBtn2.height*CONTROLLER.MinScaleRatio);	
	AnimBtn2.SetSize(AnimBtnwidth1,AnimBtnheight1);
	
	pos = FullVersionBtn.transform.localPosition;
	pos.x = Screen.width/2-30;	
	FullVersionBtn.transform.localPosition = pos;
	pos = FullVersionBtn.transform.localPosition;
	pos.y = (float)(0-Screen.height/2);
	FullVersionBtn.transform.localPosition = pos;

	//buyBtn
	if(!CONTROLLER.buyFullVersion)
    {
	  AnimBtn2.Hide(true);
	  buyBtn.Hide(true);
	}
	// In the free version, the purchase controls stay visible only if buyFullVersion is also true,
	// because the check above may already have hidden them.
	if(!CONTROLLER.isFreeVersion)
	{
	  buyBtn.Hide(true);
	  AnimBtn2.Hide(true);
	  BWLink.Hide(true);
	}
	else{
	// In the free version, the entry at index 1 loses its label and stops responding but stays
	// visible. From here on AnimBtn2 refers to that entry, not the full-version button.
	BWLink.Hide(false);
	MenuTxts[1].Text = System.String.Empty;
	
	AnimBtn2 = MenuBtns[1].GetComponent("UIButton") as UIButton;
	AnimBtn2.controlIsEnabled = false;
	}

	if(CONTROLLER.isWebVersion == true)
	{
      // The web version hides the entry at index 4 and clears its label, so both arrays need at
      // least five elements when isWebVersion is set.
      AnimBtn2 =  (MenuBtns[4].GetComponent("UIButton")) as UIButton;
	  AnimBtn2.Hide(true);
	  MenuTxts[4].Text = System.String.Empty;	 
	}
}

public virtual void hide(bool @bool){
ARBtn.active = @bool;
ARTxt.active = @bool;
ARTitle.active = @bool;
}
public virtual void Main(){
}

}
