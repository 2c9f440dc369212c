/*
 * Gates startup on a license check and offers buy or quit choices when the check fails. Start lays
 * out the screen, waits five seconds, then, if online, asks the platform whether the app is
 * genuine and caches the answer in PlayerPrefs under "genuine" (0 genuine, 1 not); offline, it
 * falls back to that cached value. A genuine result loads the Preloader scene; otherwise the
 * matching navigation buttons are shown, and NavigationSelected acts on the index stored in each
 * button's Data.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheckLicense : MonoBehaviour
{

	public SpriteText InstrText;
	public GameObject BG;
	public GameObject MainBG;
    public GameObject[] NavigationBtns;
    public SpriteText[] NavigationTitles;

    /// <summary>
    /// -1 means no cached result; it stays -1 offline when PlayerPrefs has no "genuine" key, which
    /// leads to the connection prompt.
    /// </summary>
    private int genuineFromCache = -1;

	protected virtual IEnumerator  Start ()
	{
		PageLayout();
		
		// The wait keeps the start screen up for five seconds before any check or scene change.
		yield return new WaitForSeconds(5);
		
		if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable)
		{
			if (iPhoneUtils.isApplicationGenuine)
			{
				InstrText.Text = "Validating License...";
				Application.LoadLevel("Preloader");
				PlayerPrefs.SetInt("genuine",0);
			}
			else
			{
				InstrText.Text = "This application is not licensed.";
				PlayerPrefs.SetInt("genuine",1);
				ShowBuy();
			}
		}
		else
		{
			if( PlayerPrefs.HasKey("genuine") )
			    genuineFromCache = PlayerPrefs.GetInt("genuine");
			
			if( genuineFromCache == 0 )
			{
				InstrText.Text = "Validating License...";
				Application.LoadLevel("Preloader");
			}
			else if( genuineFromCache == 1 )
			{
				InstrText.Text = "This application is not licensed.";
				ShowBuy();
			}
			else if( genuineFromCache == -1 )
			{
				InstrText.Text = "Internet connection required for" + "\n" + "validating license, so please connect to" + "\n" + "Internet or Wi-Fi.";
				ShowQuit();
			}
		}
	}
	
	private void  PageLayout ()
	{
		UIButton  Btn = null;
		UIStateToggleBtn  BG = null;
		float  ScaledWidth = 0.0f;
		float  ScaledHeight = 0.0f;
		int  iPosX = 0;
		int  iPosY = 0;
		// The local BG shadows the field, so the field is reached as this.BG below.
		BG = (MainBG.GetComponent( "UIStateToggleBtn" ) as  UIStateToggleBtn );
		// The main background is stretched by separate width and height ratios, while the other
		// elements use the single MinScaleRatio and so keep their shape.
		ScaledWidth = (BG.width * CONTROLLER.WidthRatio);
		ScaledHeight = (BG.height * CONTROLLER.HeigthRatio);
		BG.SetSize(ScaledWidth, ScaledHeight);
		BG = (this.BG.GetComponent( "UIStateToggleBtn" ) as  UIStateToggleBtn );
		ScaledWidth = (BG.width * CONTROLLER.MinScaleRatio);
		ScaledHeight = (BG.height * CONTROLLER.MinScaleRatio);
		BG.SetSize(ScaledWidth, ScaledHeight);
		iPosX = (int)(InstrText.characterSize * CONTROLLER.MinScaleRatio);
		InstrText.SetCharacterSize(iPosX);
		float  fX = InstrText.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		Vector3  pos = InstrText.gameObject.transform.localPosition;
		pos.x = fX;
		InstrText.gameObject.transform.localPosition = pos;
		float  fY = InstrText.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = InstrText.gameObject.transform.localPosition;
		pos.y = fY;
		InstrText.gameObject.transform.localPosition = pos;
		
		// NavigationTitles is indexed in step with NavigationBtns, so it must be at least as long;
		// every button starts hidden, and its index is stored in Data for NavigationSelected.
		for(iPosY = 0; iPosY < NavigationBtns.Length ; iPosY++)
		{
			Btn = (NavigationBtns[iPosY].GetComponent( "UIButton" ) as  UIButton );
			ScaledWidth = (Btn.width * CONTROLLER.MinScaleRatio);
			ScaledHeight = (Btn.height * CONTROLLER.MinScaleRatio);
			Btn.SetSize(ScaledWidth, ScaledHeight);
			
			float  fPX;
			float  fPY;
			fPX = Btn.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = Btn.gameObject.transform.localPosition;
			pos.x = fPX;
			Btn.gameObject.transform.localPosition = pos;
			fPY = Btn.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = Btn.gameObject.transform.localPosition;
			pos.y = fPY;
			Btn.gameObject.transform.localPosition = pos;
			Btn.Data = iPosY;
			
			Btn.SetValueChangedDelegate(NavigationSelected);
			Btn.Hide(true);
			iPosX = (int)(NavigationTitles[iPosY].characterSize * CONTROLLER.MinScaleRatio);
			NavigationTitles[iPosY].SetCharacterSize(iPosX);
			float  fmX;
			float  fmY;
			fmX = NavigationTitles[iPosY].gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
			pos = NavigationTitles[iPosY].gameObject.transform.localPosition;
			pos.x = fmX;
			NavigationTitles[iPosY].gameObject.transform.localPosition = pos;
			fmY = NavigationTitles[iPosY].gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
			pos = NavigationTitles[iPosY].gameObject.transform.localPosition;
			pos.y = fmY;
			NavigationTitles[iPosY].gameObject.transform.localPosition = pos;
			NavigationTitles[iPosY].Hide(true);
	    }
    }

    public virtual void NavigationSelected(IUIObject Control)
    {
		    UIButton  Btn = Control as UIButton;

            if(Btn != null)
            {

              // Data holds a boxed int, so object.Equals compares values; index 0 is the buy
              // button, while 1 and 2 only quit.
              if(object.Equals(Btn.Data, 0))
              {

               Application.Quit();
               Application.OpenURL("https://market.android.com/details?id=com.example.cricketapp");
	          }
	           else if(object.Equals(Btn.Data, 1) || object.Equals(Btn.Data, 2))
	           {
	              
	               Application.Quit();
	           }

		  }
    }
    
    private void  ShowQuit ()
	{
	   UIButton  c;
        // Index 2 is the quit-only button, and ShowBuy uses 0 and 1, so at least three buttons and
        // titles are needed.
        c = (NavigationBtns[2].GetComponent("UIButton") as UIButton);
        c.Hide(false);
        NavigationTitles[2].Hide(false);
	}

	private void  ShowBuy ()
	{
	    UIButton  c;
        c = (NavigationBtns[0].GetComponent("UIButton") as UIButton);
        c.Hide(false);
        NavigationTitles[0].Hide(false);
        
        c = (NavigationBtns[1].GetComponent("UIButton") as UIButton);
        c.Hide(false);
        NavigationTitles[1].Hide(false);
	}
}
