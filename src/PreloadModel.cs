/*
 * Becomes PreloadModel.instance when its view registers and lays that view out. It then routes
 * scene changes by hiding the view with Hide(false) and handing the scene name to
 * CONTROLLER.sndController.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class PreloadModel
{
	
	public static PreloadModel instance;
	private PreloadView _preloadView;
	
	public virtual PreloadView GetPreloadView()
	{
	    return _preloadView;
	}
	
	public virtual void SetPreloadView(PreloadView value)
	{
	    instance			= this;
		_preloadView       = value;
		_preloadView.PageLayout();
	}
	
	public virtual void LoadNextScene(string sceneName)
	{
		_preloadView.Hide(false);
		CONTROLLER.sndController.LoadNextScene(sceneName);
	}
	
	public virtual void Main()
	{		
		
	}
}
