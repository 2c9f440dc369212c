/*
 * Holds the splash logo view. It hides itself on creation and registers with MenuModel.instance on
 * Start, but it scales the logo only when PageLayout is called, which Start does not do.
 */
using UnityEngine;

[System.Serializable]
public class SplashView : MonoBehaviour
{
	private MenuModel _splashModel;
	public GameObject SplashLogo;
	
	
	
	protected virtual void Awake() {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}
	
    protected virtual void Start() {
		
		_splashModel = MenuModel.instance;
		_splashModel.SetSplashView(this);
    }
	
	public virtual void PageLayout()
	{
		UIButton btnSprite;
		// The larger of the two ratios wins: width 1.2 and height 0.9 scale the logo by 1.2. A
		// missing logo is skipped.
		if(CONTROLLER.HeigthRatio	<= CONTROLLER.WidthRatio)
		{
			if(SplashLogo != null)
			{
				btnSprite = (UIButton)SplashLogo.GetComponent("UIButton");
				
				float w = btnSprite.width * CONTROLLER.WidthRatio;
				float h = btnSprite.height * CONTROLLER.WidthRatio;
				//resize the sprite
				btnSprite.SetSize(w, h);
			}
		}
		else
		{
			
			if(SplashLogo != null)
			{
				
				btnSprite = (UIButton)SplashLogo.GetComponent("UIButton");
				
				float w2 = btnSprite.width * CONTROLLER.HeigthRatio;
				float h2 = btnSprite.height * CONTROLLER.HeigthRatio;
				//resize the sprite
				btnSprite.SetSize(w2, h2);
			}
		}
	}
}
