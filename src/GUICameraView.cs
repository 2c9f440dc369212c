/*
 * Sets the GUI camera's orthographic size from a height kept in GUICameraModel, which Awake seeds
 * with half the screen height.
 */
using System;
using UnityEngine;

[Serializable]
public class GUICameraView : MonoBehaviour
{
    private GUICameraModel _cameraModel;
  
    protected virtual void Awake ()
    {
        _cameraModel = new GUICameraModel();
        _cameraModel.SetGUICameraView(this);
        _cameraModel.SetCameraHeight(Screen.height / 2);
       
    }

    public virtual void SetHeight()
    {
        // Orthographic size is half the visible height, so half the screen height gives one world
        // unit per pixel, e.g. 384 for a 768-high screen.
        camera.orthographicSize = (float)_cameraModel.GetCameraHeight();
        
    }
}
