/*
 * Bundles one team's background object, flag toggle and name text.
 */
using UnityEngine;

[System.Serializable]
public class SemiFinalTeams
{
	public GameObject TeamBG;
	public UIStateToggleBtn TeamFlag;
	public SpriteText TeamName;
}
