/*
 * Makes the object hop repeatedly along world Y, with each hop lower than the last.
 */
using UnityEngine;

[System.Serializable]
public class Experiments : MonoBehaviour {

	public float bounceSpeed;
	public float bounceAmount;

	public Experiments()  {
		bounceSpeed = 1.0f;
		bounceAmount = 2.0f;
	}

	public virtual float Bounce ( float t ) {
		return Mathf.Sin( Mathf.Clamp01(t) * Mathf.PI );
	}

	public virtual void Update () {
		// The phase wraps to 0..1 each cycle, so at phase 0.5 the height peaks at bounceAmount,
		// which starts at 2.
		float bounce = Bounce((Time.time * bounceSpeed)%1) * bounceAmount;
		transform.position = new Vector3(
			transform.position.x,
			bounce,
			transform.position.z
		);
		// Decay is applied per frame rather than per second.
		bounceAmount *= 0.998f;
	}
}
