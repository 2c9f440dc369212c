/*
 * Serializable pair of 2D vectors holding minimum and maximum bounds.
 */
using System;
using UnityEngine;

[Serializable]
public class Boundary
{
	public Vector2 min;
	public Vector2 max;
}
