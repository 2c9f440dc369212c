/*
 * Maps number keys 1 to 9 to named animation clips: each key press cross-fades into its clip and
 * queues the idle clip after it, so the character returns to idle once the shot ends.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyController : MonoBehaviour
{
	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			// CrossFade blends in from whatever clip is playing instead of cutting to the new one.
			animation.CrossFade("sweepShot");
			// CompleteOthers holds idle back until the other playing clips finish, so the shot
			// plays through before idle starts.
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			animation.CrossFade("straightDrive");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			animation.CrossFade("squareCut");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			animation.CrossFade("pullShot");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			animation.CrossFade("onDrive");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha6))
		{
			animation.CrossFade("offDrive");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha7))
		{
			animation.CrossFade("legGlance");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha8))
		{
			animation.CrossFade("lateCut");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
		if(Input.GetKeyDown(KeyCode.Alpha9))
		{
			animation.CrossFade("hookShot");
			animation.PlayQueued("idle",QueueMode.CompleteOthers);
		}
	}

}
