// Stand-in for the EZ GUI kit (sprites, buttons, toggle buttons, texts, lists): components holding size, text,
// state, Data and the hidden and enabled flags. A tap, made by the player, fires a control's delegate.
using System.Collections.Generic;
using UnityEngine;

public interface IUIObject { }

public delegate void EZValueChangedDelegate(IUIObject obj);

public class SpriteRoot : MonoBehaviour
{
    public float width;
    public float height;
    /// <summary>Opacity, as a fade leaves it.</summary>
    public float alpha = 1f;
    private bool hidden;

    public void SetSize(float w, float h)
    {
        width = w;
        height = h;
    }

    public virtual void Hide(bool tf) => hidden = tf;
    public bool IsHidden() => hidden;
}

public abstract class AutoSpriteControlBase : SpriteRoot, IUIObject
{
    public object Data;
    public bool controlIsEnabled = true;
    private EZValueChangedDelegate changeDelegate;

    public void SetValueChangedDelegate(EZValueChangedDelegate del) => changeDelegate = del;

    /// <summary>
    /// The player taps the control: nothing happens unless it is shown, active, enabled and on the screen
    /// that the GUI camera, centred on the origin, shows.
    /// </summary>
    public bool Tap()
    {
        if (IsHidden() || !controlIsEnabled || !gameObject.activeInHierarchy) return false;
        Vector3 p = transform.position;
        if (System.Math.Abs(p.x) > (Screen.width + width) / 2f || System.Math.Abs(p.y) > (Screen.height + height) / 2f) return false;
        OnTapped();
        changeDelegate?.Invoke(this);
        return true;
    }

    protected virtual void OnTapped() { }
}

public class UIButton : AutoSpriteControlBase { }

public class UIStateToggleBtn : AutoSpriteControlBase
{
    /// <summary>The states the artist named; a last state named "Disabled" is left out when a tap moves on.</summary>
    public string[] states = { "State 0", "State 1" };
    private int current;

    public int StateNum => current;
    public string StateName => states[current];

    public void SetToggleState(string stateName)
    {
        int i = System.Array.IndexOf(states, stateName);
        if (i >= 0) current = i;
    }

    protected override void OnTapped()
    {
        int count = states.Length > 1 && states[states.Length - 1] == "Disabled" ? states.Length - 1 : states.Length;
        current = (current + 1) % count;
    }
}

public class UISlider : AutoSpriteControlBase { }

public class UIListItem : UIButton { }

public class UIScrollList : MonoBehaviour
{
    public Vector2 viewableArea;
}

public class SpriteText : MonoBehaviour
{
    public float characterSize = 20f;
    public float alpha = 1f;
    private string text = "";
    private bool hidden;

    public string Text
    {
        get => text;
        set => text = value;
    }

    public void SetCharacterSize(float size) => characterSize = size;
    public void Hide(bool tf) => hidden = tf;
    public bool IsHidden() => hidden;
}
