/*
 * Lays out a scrolling help screen. On Awake the view moves to CONTROLLER.HIDEPOS. On Start it
 * scales the background, title, back button, scroll list viewable area, slider and each list item
 * by CONTROLLER.MinScaleRatio. The back button hands control to MenuModel.BackFromControl.
 * PageLayout is public and scales positions and sizes in place, so each call multiplies them by
 * the ratio again.
 */
using UnityEngine;

[System.Serializable]
public class HelpView : MonoBehaviour
{
	public GameObject HelpBG;
	
	public SpriteText MenuTitle;

	public UIButton BackBtn;
	public GameObject ScrollGO;
	public GameObject SliderGO;

	/// <summary>
	/// Each item is scaled on its own. An empty array simply skips the loop.
	/// </summary>
	public UIListItem[] listItem;
	
	
	protected virtual void Awake()
	{		
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}
	
	// Use this for initialization
	protected virtual void Start()
	{
		PageLayout();
	}
	
	public virtual void PageLayout()
	{
		UIButton uiButton = null;
		UIScrollList uiScrollList = null;
		UISlider uiSlider = null;

		float width = 0f;
		float height = 0f;
		int fontSize = 0;
		
		// =================================================
		// BG
		uiButton = (UIButton)HelpBG.GetComponent("UIButton");
		
		width = uiButton.width * CONTROLLER.MinScaleRatio;
		height = uiButton.height * CONTROLLER.MinScaleRatio;
		uiButton.SetSize(width,height);
		
		// =================================================
		// Text
		fontSize = (int)(MenuTitle.characterSize * CONTROLLER.MinScaleRatio);
		MenuTitle.SetCharacterSize(fontSize);
		
		var _localPos = MenuTitle.transform.localPosition;
		_localPos.x = MenuTitle.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		MenuTitle.transform.localPosition = _localPos;
		
		_localPos = MenuTitle.transform.localPosition;
		_localPos.y = MenuTitle.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		MenuTitle.transform.localPosition = _localPos;
		
		// =================================================
		// Back
		width = BackBtn.width * CONTROLLER.MinScaleRatio;
		height = BackBtn.height * CONTROLLER.MinScaleRatio;
		BackBtn.SetSize(width,height);
		// Connects the button to Back below. The order relative to the position scaling does not
		// matter.
		BackBtn.SetValueChangedDelegate(Back);

		_localPos = BackBtn.transform.localPosition;
		_localPos.x = BackBtn.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		BackBtn.transform.localPosition = _localPos;
		
		_localPos = BackBtn.transform.localPosition;
		_localPos.y = BackBtn.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		BackBtn.transform.localPosition = _localPos;
		
		// =================================================
		// ListView
		uiScrollList = (UIScrollList)ScrollGO.GetComponent("UIScrollList");		
		// viewableArea is a field, so its x and y are overwritten directly instead of going
		// through SetSize. For example, 400x300 at ratio 0.5 becomes 200x150.
		width = uiScrollList.viewableArea.x * CONTROLLER.MinScaleRatio;
		height = uiScrollList.viewableArea.y * CONTROLLER.MinScaleRatio;
		uiScrollList.viewableArea.x = width;
		uiScrollList.viewableArea.y = height;
		
		// Changing viewableArea resizes only the visible window. The list object's position is
		// scaled separately here.
		_localPos = ScrollGO.transform.localPosition;
		_localPos.x = ScrollGO.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		ScrollGO.transform.localPosition = _localPos;
		
		_localPos = ScrollGO.transform.localPosition;
		_localPos.y = ScrollGO.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		ScrollGO.transform.localPosition = _localPos;
		
		// =================================================
		// Slider
		uiSlider = (UISlider)SliderGO.GetComponent("UISlider");		
		width = uiSlider.width * CONTROLLER.MinScaleRatio;
		height = uiSlider.height * CONTROLLER.MinScaleRatio;
		uiSlider.SetSize(width, height);
		
		_localPos = SliderGO.transform.localPosition;
		_localPos.x = SliderGO.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		SliderGO.transform.localPosition = _localPos;
		
		_localPos = SliderGO.transform.localPosition;
		_localPos.y = SliderGO.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		SliderGO.transform.localPosition = _localPos;
		
		// =================================================
		// UIListItem
		for (int i = 0; i < listItem.Length; i++)
		{
			// Item positions are local, so they are scaled against their own parent's origin, not
			// the screen's.
			width = listItem[i].width * CONTROLLER.MinScaleRatio;
			height = listItem[i].height * CONTROLLER.MinScaleRatio;
			listItem[i].SetSize(width, height);
			
			_localPos = listItem[i].transform.localPosition;
			_localPos.x = listItem[i].transform.localPosition.x * CONTROLLER.MinScaleRatio;
			listItem[i].transform.localPosition = _localPos;
			
			_localPos = listItem[i].transform.localPosition;
			_localPos.y = listItem[i].transform.localPosition.y * CONTROLLER.MinScaleRatio;
			listItem[i].transform.localPosition = _localPos;
		}
	}
	
	public virtual void Back(IUIObject Control)
	{
		// The Control argument is ignored. Any press returns through MenuModel.
		MenuModel.instance.BackFromControl();
	}
	
	public virtual void Main()
	{

	}
}
