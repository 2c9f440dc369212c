/*
 * Keeps this view at CONTROLLER.HIDEPOS when it wakes. On Start it scales the background and back
 * button by CONTROLLER.MinScaleRatio and hooks the back button to Back, which hands control to
 * MenuModel.BackFromControl.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ControlView : MonoBehaviour
{
    public GameObject ControlBG;
    public UIButton BackBtn;

    protected void Awake()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }
    protected void Start()
    {
        PageLayout();
    }

    public virtual void PageLayout()
    {
        UIButton sprite = null;
        var width = 0f;
        var height = 0f;
        Vector3 position;
        sprite = (UIButton) ControlBG.GetComponent("UIButton");
        width = sprite.width * CONTROLLER.MinScaleRatio;
        height = sprite.height * CONTROLLER.MinScaleRatio;
        sprite.SetSize(width, height);
        width = BackBtn.width * CONTROLLER.MinScaleRatio;
        height = BackBtn.height * CONTROLLER.MinScaleRatio;
        BackBtn.SetSize(width, height);
        BackBtn.SetValueChangedDelegate(new EZValueChangedDelegate(Back));
        // Each axis of the position is multiplied by the same ratio. With a ratio of 0.5, a local
        // position of (120, -40) becomes (60, -20).
        position = BackBtn.gameObject.transform.localPosition;
        position.x = position.x * CONTROLLER.MinScaleRatio;
        BackBtn.gameObject.transform.localPosition = position;
        position = BackBtn.gameObject.transform.localPosition;
        position.y = position.y * CONTROLLER.MinScaleRatio;
        BackBtn.gameObject.transform.localPosition = position;
    }

    public virtual void Back(IUIObject Control)
    {
        MenuModel.instance.BackFromControl();
    }

    public virtual void Main()
    {
    }
}
