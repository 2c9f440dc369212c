/*
 * Holds the GUI camera view and its height. Setting a new height also recomputes the global screen
 * scale ratios against an 800x600 base, then asks the view to resize.
 */
using System;
using UnityEngine;

[Serializable]
public class GUICameraModel
{
	private GUICameraView _GUICameraView;
	private int CameraHeigth;

	public GUICameraModel()
	{
	}

	public virtual GUICameraView GetGUICameraView()
	{
		return _GUICameraView;
	}

	public virtual void SetGUICameraView(GUICameraView value)
	{
		_GUICameraView = value;
	}

	public virtual int GetCameraHeight()
	{
		return CameraHeigth;
	}

	public virtual void SetCameraHeight(int value)
	{
		CameraHeigth = value;
		CONTROLLER.WidthRatio = Screen.width / 800f;
		CONTROLLER.HeigthRatio = Screen.height / 600f;
		// The smaller ratio wins: at 1600x600 the width ratio is 2 and the height ratio is 1,
		// giving 1. Equal ratios take the height one.
		if (!(CONTROLLER.HeigthRatio <= CONTROLLER.WidthRatio)) CONTROLLER.MinScaleRatio = CONTROLLER.WidthRatio; else CONTROLLER.MinScaleRatio = CONTROLLER.HeigthRatio;
		// SetGUICameraView must be called first, because the stored view is used here.
		_GUICameraView.SetHeight();
	}

	public virtual void Main()
	{
	}
}
