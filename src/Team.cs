/*
 * Holds a team's logo background, flag and name text, marked serializable so Unity can store these
 * references.
 */
using UnityEngine;
using System;

[Serializable]
public class Team {
	public GameObject LogoBG;
    public GameObject TeamFlag;
	public SpriteText TeamName;
}
