using UnityEngine;

[System.Serializable]
public class AnimationCrossFade : MonoBehaviour
{
    public void Update()
    {
		// cache vertical joy stick (up/down arrow keys or W/S keys)
		var ver = Input.GetAxis("Vertical");
		
        // Values above 0.2 play the strike; anything lower, including a small tilt, falls back to
        // idle.
        if (ver > 0.2f)
        {
            animation.CrossFade("strike");
        }

        // restores the idle animation
        else
        {
            animation.CrossFade("idle");
        }
    }
}
