using UnityEngine;

[System.Serializable]
public class AnimationLayer : MonoBehaviour
{
    public void Start()
    {
        // Putting these two on layer 1 lets them play over the run and walk clips on layer 0
        // without being faded out by them.
        animation["runAndFieldForward"].layer = 1;
        animation["throw"].layer = 1;
    }

    public void Update()
    {
        // Watch the vertical axis value to determine the
        // character's forward/backward movement speed
        if (Input.GetAxis("Vertical") > 0.5f)
        {
            animation.CrossFade("run");
        }
        else
        {
            animation.CrossFade("walk");
        }

        // Cross fade the fielding animation whenever the
        // player presses the Fire1 button
        if (Input.GetButtonDown("Fire1"))
        {
            // First cross fade the run and field animation
            animation.CrossFade("runAndFieldForward");

            // Then queue the throw animation
            // using CrossFadeQueued
            animation.CrossFadeQueued("throw", 0.05f, QueueMode.CompleteOthers);
        }

    }
}
