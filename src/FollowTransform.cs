/*
 * Copies the target's position every frame, plus its facing when faceForward is set.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;

	public void Start()
	{
		// Cached here; Update relies on Start having run first.
		thisTransform = transform;
	}

	public void Update()
	{
		thisTransform.position = targetTransform.position;
		if(faceForward)
		{
			thisTransform.forward = targetTransform.forward;
		}
	}

}
