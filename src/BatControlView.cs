/*
 * Shows the batting controls, a run button and a shot button, and passes run taps to GameModel.
 * Awake hides the whole view, and Start scales both buttons and registers the view with GameModel,
 * which then switches buttons with EnableShot and EnableRun. A run tap locks the run button and
 * starts GameModel's InitRun coroutine; RunCompleted unlocks it, so a second run cannot start
 * until the first reports back.
 */
using System;
using UnityEngine;

[Serializable]
public class BatControlView : MonoBehaviour
{
	public UIStateToggleBtn RunBtn;
	public UIStateToggleBtn ShotBtn;
	
	protected virtual void Awake()
    {
    	    this.Hide(true);
    }
    
    protected virtual void  Start ()
    {
        PageLayout();
       
        GameModel.instance.SetBatControlView(this);
       
    }

    private void  PageLayout ()
    {
        
        int  iWidth;
        int  iHeight;
        
        iWidth = (int)(RunBtn.width * CONTROLLER.MinScaleRatio);
		iHeight = (int)(RunBtn.height * CONTROLLER.MinScaleRatio);
        RunBtn.SetSize(iWidth, iHeight);
        
        
        // x comes from the screen width rather than from scaling; e.g. on a 480-wide screen with a
        // 100-wide button it is 240 - 50 - 10 = 180.
        float fx = (Screen.width / 2) - (RunBtn.width / 2) - 10;
        Vector3  f = RunBtn.gameObject.transform.localPosition;
		f.x = fx;
		RunBtn.gameObject.transform.localPosition = f ;
		float  fY = RunBtn.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		f = RunBtn.gameObject.transform.localPosition;
		f.y = fY;
		RunBtn.gameObject.transform.localPosition = f;
		// Only the run button gets a tap handler here; the shot button has none set in this class.
		RunBtn.SetValueChangedDelegate(RunClicked);
		
		iWidth = (int)(ShotBtn.width * CONTROLLER.MinScaleRatio);
		iHeight = (int)(ShotBtn.height * CONTROLLER.MinScaleRatio);
        ShotBtn.SetSize(iWidth, iHeight);
        
        float fXs = (Screen.width / 2) - (ShotBtn.width / 2) - 10;
		Vector3 sfx = ShotBtn.gameObject.transform.localPosition;
		sfx.x = fXs;
		ShotBtn.gameObject.transform.localPosition = sfx;
		
		float  fShotY = ShotBtn.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		sfx = ShotBtn.gameObject.transform.localPosition;
		sfx.y = fShotY;
		ShotBtn.gameObject.transform.localPosition = sfx;
    }
    
    
    public virtual void EnableShot(bool enable)
    { 
      
       // Showing the shot button also hides the run button, but hiding it leaves the run button as
       // it was.
       if(enable == true)
       {
          ShotBtn.Hide(false);
          RunBtn.Hide(true);
             
       }
       else
       {
          ShotBtn.Hide(true);
       }
    }

    public virtual void EnableRun(bool enable)
    { 
       if(enable == true)
       {
            ShotBtn.Hide(true);
            RunBtn.controlIsEnabled = true;
            RunBtn.SetToggleState("State 0");
            RunBtn.Hide(false);
              
       }
       else
       {
            RunBtn.Hide(true);
       }
    }
    
    public virtual void RunClicked( IUIObject Control )
    {
    	// The button is locked and put in its pressed state before the run starts, and it stays
    	// that way until RunCompleted.
    	RunBtn.controlIsEnabled = false;
    	RunBtn.SetToggleState("State 1");
    	GameModel.instance.StartCoroutine_Auto ( GameModel.instance.InitRun(true)) ;
    }
    
    public virtual void RunCompleted()
    {
    	RunBtn.controlIsEnabled = true;
        RunBtn.SetToggleState("State 0");
    }
    
    public virtual void Hide(bool hide)
    { 
      if(hide == true)
      {
         this.gameObject.transform.localPosition = CONTROLLER.HIDEPOS;         
      }
      else
      {
        
         this.gameObject.transform.localPosition = CONTROLLER.SHOWPOS;                 
      }
    }
}
