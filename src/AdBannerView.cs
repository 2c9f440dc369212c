/*
 * A pop-up banner that starts parked at CONTROLLER.HIDEPOS and, on Start, scales its background,
 * two buttons and text by CONTROLLER.MinScaleRatio. Start also attaches the button handlers. The
 * Yes button opens a link through CONTROLLER.OpenBWLink. The No button asks PreloadModel to load
 * the MainMenu scene and moves the banner back to the hidden position.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class AdBannerView : MonoBehaviour
{
	
	
	public UIStateToggleBtn BG;
	public SpriteText TEXT;
	public UIButton YesBtn;
	public UIButton NoBtn;
	
	protected void Awake()
	{
		// Nothing in this class moves the banner to a visible position, so it stays hidden until
		// another object repositions it.
		gameObject.transform.localPosition=CONTROLLER.HIDEPOS;
	}
	 
	protected void Start()
	{
		PageLayout();
	}
	
	/// <summary>
	/// Every size, character size and local x/y is multiplied by the same ratio, so the layout
	/// keeps its proportions. For example, with a ratio of 0.5, a 200x80 button at x=300 becomes
	/// 100x40 at x=150. A second call would shrink everything again, so this relies on running once
	/// from Start.
	/// </summary>
	private void PageLayout()
	{
		float width=0, height=0;
		Vector3 position;
		
		/* Start of Back Layout */
		width=BG.width*CONTROLLER.MinScaleRatio;
		height=BG.height*CONTROLLER.MinScaleRatio;
		BG.SetSize(width, height);
		/* End of Back Layout */
		
		/* Start of Title Layout */
		width=YesBtn.width*CONTROLLER.MinScaleRatio;
		height=YesBtn.height*CONTROLLER.MinScaleRatio;
		YesBtn.SetSize(width, height);
		position=YesBtn.gameObject.transform.localPosition;
		position.x=position.x*CONTROLLER.MinScaleRatio;
		YesBtn.gameObject.transform.localPosition=position;
		position=YesBtn.gameObject.transform.localPosition;
		position.y=position.y*CONTROLLER.MinScaleRatio;
		YesBtn.gameObject.transform.localPosition=position;
		// Handlers are attached only here, so the buttons do nothing until Start has run.
		YesBtn.SetValueChangedDelegate(YesClicked);
		
		width=NoBtn.width*CONTROLLER.MinScaleRatio;
 		height=NoBtn.height*CONTROLLER.MinScaleRatio;
		NoBtn.SetSize(width, height);
		position=NoBtn.gameObject.transform.localPosition;
		position.x=position.x*CONTROLLER.MinScaleRatio;
		NoBtn.gameObject.transform.localPosition=position;
		position=NoBtn.gameObject.transform.localPosition;
		position.y=position.y*CONTROLLER.MinScaleRatio;
		NoBtn.gameObject.transform.localPosition=position;
		NoBtn.SetValueChangedDelegate(NoClicked);
		
		float characterSize=TEXT.characterSize*CONTROLLER.MinScaleRatio;
		TEXT.SetCharacterSize(characterSize);
		position=TEXT.gameObject.transform.localPosition;
		position.x=position.x*CONTROLLER.MinScaleRatio;
		TEXT.gameObject.transform.localPosition=position;
		position=TEXT.gameObject.transform.localPosition;
		position.y=position.y*CONTROLLER.MinScaleRatio;
		TEXT.gameObject.transform.localPosition=position;
		TEXT.Text="You could also try our new" + "\n" + "bowling game" + "\n" + "BOWLING WIZARDS" + "\n" + "for free";
		/* End of Title Layout */
	}
	
	public virtual void NoClicked(IUIObject Control)
        {
           	PreloadModel.instance.LoadNextScene("MainMenu");
			// Returns the banner to the same hidden position it gets in Awake.
			gameObject.transform.localPosition=CONTROLLER.HIDEPOS;
        }
	public virtual void YesClicked(IUIObject Control)
        {
			CONTROLLER.OpenBWLink();
        }
	
	public void Main()
	{
		
	}
}
