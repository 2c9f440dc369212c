/*
 * Lays out the over selection screen, scaling its background, title, option buttons and back
 * button by CONTROLLER.MinScaleRatio and routing their presses to an OverSelectionController.
 * Start builds the controller, registers the view with the MenuModel singleton and then calls
 * PageLayout itself. As a result, the layout and handlers are in place as soon as Start has run.
 */
using UnityEngine;

[System.Serializable]
public class OverSelectionView : MonoBehaviour {
 private MenuModel _model;
 private OverSelectionController _controller;
 
 public GameObject BG;
 public SpriteText MenuTitle;
 public GameObject[] MenuBtns;
 public SpriteText[] BtnsTitle;
 public GameObject BackBtn;	
	
protected virtual void Awake() {	   
   // The view starts parked at CONTROLLER.HIDEPOS until other code moves it.
   gameObject.transform.localPosition = CONTROLLER.HIDEPOS; 
}
		
protected virtual void Start ()
{
	_controller = new OverSelectionController();   
   _model = MenuModel.instance;
   _model.SetOverSelectionView(this);
   PageLayout();
}

private void PageLayout()
{
   Vector3 pos;
   // BG is optional; when it is unset, only the background resize is skipped.
   if(BG != null)
	{
	float backWidth = ((BG.GetComponent("UIButton") as UIButton).width*CONTROLLER.MinScaleRatio);
    float backHeight = ((BG.GetComponent("UIButton") as UIButton).height*CONTROLLER.MinScaleRatio);
   	(BG.GetComponent("UIButton") as UIButton).SetSize(backWidth,backHeight);	
   }

int titleSize = (int)(MenuTitle.characterSize*CONTROLLER.MinScaleRatio);
MenuTitle.SetCharacterSize(titleSize);
float labelTitlePosX = (MenuTitle.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
pos = MenuTitle.gameObject.transform.localPosition;
pos.x = labelTitlePosX;
MenuTitle.gameObject.transform.localPosition = pos;
float labelTitlePosY = (MenuTitle.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
pos = MenuTitle.gameObject.transform.localPosition;
pos.y = labelTitlePosY;
MenuTitle.gameObject.transform.localPosition = pos;

// BtnsTitle is read with the same index, so it must be at least as long as MenuBtns.
for(int i = 0;i< MenuBtns.Length;++ i)
{
 // A button whose title is null keeps its authored size and position and gets no Data or handler
 // from this view.
 if(BtnsTitle[i] != null)
 {
  UIButton Btn = (MenuBtns[i].GetComponent("UIButton")) as UIButton;
  float btnWidth = (Btn.width*CONTROLLER.MinScaleRatio);
  float btnHeight = (Btn.height*CONTROLLER.MinScaleRatio);
  Btn.SetSize(btnWidth,btnHeight);
  
  
  float labelPosX = (MenuBtns[i].transform.localPosition.x*CONTROLLER.MinScaleRatio);
  pos = MenuBtns[i].transform.localPosition;
  pos.x = labelPosX;
  MenuBtns[i].transform.localPosition = pos;
  float labelPosY = (MenuBtns[i].transform.localPosition.y*CONTROLLER.MinScaleRatio);
  pos = MenuBtns[i].transform.localPosition;
  pos.y = labelPosY;
  MenuBtns[i].transform.localPosition = pos;
  
  // Data stores the option index, and every option shares the OverSelected handler.
  Btn.Data = i;
  Btn.SetValueChangedDelegate(_controller.OverSelected);
  
  int textSize = (int)(BtnsTitle[i].characterSize*CONTROLLER.MinScaleRatio);
  BtnsTitle[i].SetCharacterSize(textSize);
  float btnlabelPosX = (BtnsTitle[i].gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
  pos = BtnsTitle[i].gameObject.transform.localPosition;
  pos.x = btnlabelPosX;
  BtnsTitle[i].gameObject.transform.localPosition = pos;
  float btnlabelPosY = (BtnsTitle[i].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
  pos = BtnsTitle[i].gameObject.transform.localPosition;
  pos.y = btnlabelPosY;
  BtnsTitle[i].gameObject.transform.localPosition = pos;
 }
}

// BackBtn is scaled like the options and wired to _controller.Back, with no null check on its
// UIButton.
UIButton tempBtnObje = (BackBtn.GetComponent("UIButton")) as UIButton;
float tempBtnWidth = (tempBtnObje.width*CONTROLLER.MinScaleRatio);
float tempBtnHeight = (tempBtnObje.height*CONTROLLER.MinScaleRatio);
tempBtnObje.SetSize(tempBtnWidth,tempBtnHeight);


float tempBtnposX = (BackBtn.transform.localPosition.x*CONTROLLER.MinScaleRatio);
pos = BackBtn.transform.localPosition;
pos.x = tempBtnposX;
BackBtn.transform.localPosition = pos;
float tempBtnposY = (BackBtn.transform.localPosition.y*CONTROLLER.MinScaleRatio);
pos = BackBtn.transform.localPosition;
pos.y = tempBtnposY;
BackBtn.transform.localPosition = pos;
tempBtnObje.SetValueChangedDelegate(_controller.Back);
}

public virtual void Main ()
{
}

}
