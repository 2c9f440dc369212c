/*
 * Serializable grouping of one team's background, flag toggle button and name label.
 */
using UnityEngine;

[System.Serializable]
public class QuaterFinalTeams{
public GameObject TeamBG;
public UIStateToggleBtn TeamFlag;
public SpriteText TeamName;
}
