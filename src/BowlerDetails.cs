/*
 * Holds one toggle button and seven text fields, serializable so Unity's inspector can assign
 * them.
 */
using UnityEngine;
   
[System.Serializable]
public class BowlerDetails  {
	public UIStateToggleBtn HighlightBtn;
	public SpriteText Name;
    public SpriteText Type;
    public SpriteText Overs;
    public SpriteText Maiden;
	public SpriteText Runs;
	public SpriteText Wickets;
	public SpriteText ERate;
}
