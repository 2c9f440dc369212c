/*
 * Holds references to the widgets for one batsman's scorecard row, and has no logic of its own.
 */
using UnityEngine;
/// <summary>
/// Lets Unity serialize these fields so they can be set in the inspector of a containing component.
/// </summary>
[System.Serializable]
public class BatsmanDetails {
    public UIStateToggleBtn HighlightBtn;
    public SpriteText Name;
    public SpriteText Status;
    public SpriteText Runs;
    public SpriteText Balls;
    public SpriteText SR;
    public SpriteText Fours;
    public SpriteText Sixes;
    public SpriteText FOW;
}
