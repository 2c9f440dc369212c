/*
 * Serializable holder for one opponent's background, flag, name and result text.
 */
using System;
using UnityEngine;

[Serializable]
public class OppTeam
{
    public GameObject TeamBG;
    public UIStateToggleBtn TeamFlag;
    public SpriteText TeamName;
    public SpriteText ResultTxt;
}
