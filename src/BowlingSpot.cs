using UnityEngine;

/// <summary>
/// The mark where the ball will pitch. GroundController moves it; this script only shows, hides and
/// locks it: a free spot and a locked one have their own look.
/// </summary>
[System.Serializable]
public class BowlingSpot : MonoBehaviour
{
	public virtual void HideBowlingSpot()
	{
		renderer.enabled = false;
	}
	
	public virtual void ShowBowlingSpot()
	{
		renderer.material.mainTexture = (Texture)Resources.Load("BowlingSpot/Free");
		renderer.enabled = true;
	}
	
	public virtual void FreezeBowlingSpot()
	{
		renderer.material.mainTexture = (Texture)Resources.Load("BowlingSpot/Locked");
	}
}
