/*
 * Serializable holder for one finalist's background, flag and name text.
 */
using System;
using UnityEngine;

[Serializable]
public class FinalTeams
{
    public GameObject TeamBG;
    public UIStateToggleBtn TeamFlag;
    public SpriteText TeamName;
}
