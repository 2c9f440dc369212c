/*
 * Declares in-match GUI hooks on a MonoBehaviour for ball results, sounds, batting and bowling
 * controls, and preview data. Every method body is empty, so calls on this class itself do
 * nothing, and any behaviour must come from an override.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GUIController : MonoBehaviour
{
	public GUIController()
	{
	}

	/// <summary>
	/// Takes one delivery's outcome as separate values. Flags such as isWicket arrive as ints,
	/// while isBoundary is a bool.
	/// </summary>
	public virtual void UpdateCurrentBall(int validBall, int canCountBall, int runsScored, int extraRun, int batsmanID, int isWicket, int wicketType, int bowlerID, int catcherID, int batsmanOut, bool isBoundary)
	{
	}

	public virtual void PlayCommentarySound(string SoundType)
	{
	}

	public virtual void PlayGameSound(string SoundType)
	{
	}

	public virtual void EnableRun(bool @bool)
	{
	}

	public virtual void ShowBowlingInterface(bool @bool)
	{
	}

	public virtual void EnableMovement(bool @bool)
	{
	}

	public virtual void EnableShot(bool @bool)
	{
	}

	public virtual void EnableShotSelection(bool @bool)
	{
	}

	public virtual void MoveLeft(bool @bool)
	{
	}

	public virtual void MoveRight(bool @bool)
	{
	}

	public virtual void ShotSelected(bool isPower, int SelectedAngle)
	{
	}

	public virtual void InitRun(bool @bool)
	{
	}

	public virtual void UpdatePreview(Hashtable hash)
	{
	}

	public virtual void Main()
	{
	}
}
