/*
 * Plays a short pop-up animation on a toggle-button sprite and tells GameModel when it ends. Awake
 * parks the view at the hidden position, and Start scales the sprite for the screen and registers
 * the view with GameModel, which later calls StartAnimation. Each step is chained through iTween
 * oncomplete callbacks sent to this GameObject: an instant collapse, a half-second grow and
 * fade-in, a one-second hold, a half-second fade-out, and then StopAnimation.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AnimationView : MonoBehaviour
{
     public UIStateToggleBtn animObj;
    
    protected virtual void Awake()
    {
    	    this.Hide(true);
    }
    
    
    protected virtual void  Start ()
    {
        PageLayout();
       
        GameModel.instance.SetAnimView(this);
       
    }

    private void  PageLayout ()
    {
        
        int  iWidth;
        int  iHeight;
        
        // Size and local position are multiplied by the same ratio, so the sprite keeps its
        // proportions; e.g. 200 wide at ratio 0.5 becomes 100, and the int cast drops any
        // fraction.
        iWidth = (int)(animObj.width * CONTROLLER.MinScaleRatio);
		iHeight = (int)(animObj.height * CONTROLLER.MinScaleRatio);
        animObj.SetSize(iWidth, iHeight);
        
        
        float  fX = animObj.gameObject.transform.localPosition.x * CONTROLLER.MinScaleRatio;
		Vector3  pos = animObj.gameObject.transform.localPosition;
		pos.x = fX;
		animObj.gameObject.transform.localPosition = pos;
		float  fY = animObj.gameObject.transform.localPosition.y * CONTROLLER.MinScaleRatio;
		pos = animObj.gameObject.transform.localPosition;
		pos.y = fY;
		animObj.gameObject.transform.localPosition = pos;
		
        animObj.controlIsEnabled = false;
    }



	public virtual void  StartAnimation ( int type )
    {
		// The type number picks the frame by name, so type 2 shows "State 2"; the sprite needs a
		// state with that name.
		string  animState = "State " + type;
		
        
        animObj.SetToggleState(animState);
        
        Hashtable  scaleHash = new Hashtable();
		// A zero time makes the scale and alpha reset at once, so the sprite starts the grow step
		// from nothing.
		scaleHash.Add("scale", new Vector3(0,0,0));
		scaleHash.Add("time", 0);
		scaleHash.Add("oncomplete", "FadeOutCompleted");
		scaleHash.Add("oncompletetarget", this.gameObject);
		
		iTween.FadeTo(this.animObj.gameObject, 0f, 0f);
		iTween.ScaleTo(this.animObj.gameObject, scaleHash);
	}
	
	
	public virtual void FadeOutCompleted()
	{
		
		Hide(false);
				
		Hashtable  fadeHash = new Hashtable();
		fadeHash.Add("scale", new Vector3(1,1,0));
		fadeHash.Add("time", 0.5f);
		fadeHash.Add("oncomplete", "FadeInCompleted");
		fadeHash.Add("oncompletetarget", this.gameObject);
	
		
		iTween.FadeTo(this.animObj.gameObject, 1f, 0.5f);
		iTween.ScaleTo(this.animObj.gameObject, fadeHash);
	}

	public virtual IEnumerator FadeInCompleted()
	{
		Hashtable  fadeHash = new Hashtable();
		fadeHash.Add("alpha", 0);
		fadeHash.Add("time", 0.5f);
		fadeHash.Add("oncomplete", "StopAnimation");
		fadeHash.Add("oncompletetarget", this.gameObject);
		
		yield return new WaitForSeconds(1);
		
		iTween.FadeTo(this.animObj.gameObject, fadeHash);
	}

	public virtual void StopAnimation()
	{
		Hide(true);		
		GameModel.instance.AnimationCompleted();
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
