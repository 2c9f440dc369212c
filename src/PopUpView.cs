/*
 * Shows an alert with a dimmed backdrop and a set of navigation buttons, each of which only
 * dismisses it. Awake publishes the component through the static instance and parks it at
 * CONTROLLER.HIDEPOS. Start scales the layout, sets a default no-connection message and fades the
 * backdrop. Other code can replace the message through SetText and bring the popup on screen with
 * ShowPopUp.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PopUpView : MonoBehaviour {

 public GameObject PopupBG;
 public SpriteText AlertText;
 public GameObject fadeBG;
 public GameObject[] NavigationBtns;
 public SpriteText[] NavigationTexts;
 /// <summary>
 /// This is assigned in Awake, so if several PopUpViews exist, the last one to wake is the one
 /// kept.
 /// </summary>
 public static PopUpView instance;
	protected virtual void Awake() {
		instance=this;
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS; 
		}
 protected virtual void Start () 
 	{
	 PageLayout();
 	}
	private void PageLayout()
{
   UIButton tempBtnObj = null;
	UIStateToggleBtn tempFadeBtnObj = null;
int tempint; 
float popWidth;
float popHeight;
Vector3 pos;
 tempBtnObj = PopupBG.GetComponent("UIButton") as UIButton;
 popWidth  = (tempBtnObj.width*CONTROLLER.MinScaleRatio);
 popHeight  = (tempBtnObj.height*CONTROLLER.MinScaleRatio);
 tempBtnObj.SetSize(popWidth,popHeight);
 

 tempFadeBtnObj = fadeBG.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
 // The backdrop ignores the scale ratio and is sized 100 pixels wider and taller than the screen,
 // for example 580x420 on a 480x320 display.
 popWidth  = (float)(Screen.width+100);
 popHeight = (float)(Screen.height+100);
 tempFadeBtnObj.SetSize(popWidth,popHeight);

   tempint = (int)(AlertText.characterSize*CONTROLLER.MinScaleRatio);
	AlertText.SetCharacterSize(tempint);
    float labelPosX = (AlertText.gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
   pos = AlertText.gameObject.transform.localPosition;
   pos.x = labelPosX;
   AlertText.gameObject.transform.localPosition = pos;
   float labelPosY = (AlertText.gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
   pos = AlertText.gameObject.transform.localPosition;
   pos.y = labelPosY;
   AlertText.gameObject.transform.localPosition = pos;




// NavigationTexts is read with the same index, so it needs at least as many entries as
// NavigationBtns.
for(int i = 0;i< NavigationBtns.Length;++ i)
 {
   UIButton tempBtn = (NavigationBtns[i].GetComponent("UIButton")) as UIButton;
   tempBtn.Data = i;
	
   // Every button shares OkClicked, which ignores Data and only moves the popup back to
   // CONTROLLER.HIDEPOS.
   tempBtn.SetValueChangedDelegate(OkClicked);
   popWidth  = (tempBtn.width*CONTROLLER.MinScaleRatio);
 popHeight  = (tempBtn.height*CONTROLLER.MinScaleRatio);
   
   tempBtn.SetSize(popWidth,popHeight);
   
   float btnlabelPosX = (NavigationBtns[i].gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
   pos = NavigationBtns[i].gameObject.transform.localPosition;
   pos.x = btnlabelPosX;
   NavigationBtns[i].gameObject.transform.localPosition = pos;
   float btnlabelPosY = (NavigationBtns[i].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
   pos = NavigationBtns[i].gameObject.transform.localPosition;
   pos.y = btnlabelPosY;
   NavigationBtns[i].gameObject.transform.localPosition = pos;
   
   tempint = (int)(NavigationTexts[i].characterSize*CONTROLLER.MinScaleRatio);
	NavigationTexts[i].SetCharacterSize(tempint);
   btnlabelPosX = (NavigationTexts[i].gameObject.transform.localPosition.x*CONTROLLER.MinScaleRatio);
   pos = NavigationTexts[i].gameObject.transform.localPosition;
   pos.x = btnlabelPosX;
   NavigationTexts[i].gameObject.transform.localPosition = pos;
   btnlabelPosY = (NavigationTexts[i].gameObject.transform.localPosition.y*CONTROLLER.MinScaleRatio);
   pos = NavigationTexts[i].gameObject.transform.localPosition;
   pos.y = btnlabelPosY;
   NavigationTexts[i].gameObject.transform.localPosition = pos;
  
 }
SetText("No Internet Connection"+"\n"+"Found");
FadeOut(0.1f);
}
public virtual void OkClicked(IUIObject Control){
	transform.localPosition = CONTROLLER.HIDEPOS;
}
public virtual void SetText(string str)
{
	AlertText.Text = str;

}
public virtual void ShowPopUp(){
 // The popup is moved to CONTROLLER.SHOWPOS, and then z is forced to 0 whatever z SHOWPOS holds.
 transform.localPosition = CONTROLLER.SHOWPOS ; 
 Vector3 pos = transform.localPosition;
 pos.z = 0;
 transform.localPosition = pos;
}
private void FadeOut (float sec)
{
	
	Hashtable fadehash = new Hashtable(); 
		fadehash.Add("alpha",0.6f);
		fadehash.Add("time",sec);
		// iTween animates fadeBG's alpha to 0.6 over sec seconds, which is 0.1 s when called from
		// PageLayout, leaving the backdrop partly see-through.
		iTween.FadeTo(fadeBG,fadehash);
}
public virtual void Main () 
{
}

}
