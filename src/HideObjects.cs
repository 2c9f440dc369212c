/*
 * Hides grandchildren of this object at startup by disabling their renderers.
 */
using System;
using UnityEngine;

[Serializable]
public class HideObjects : MonoBehaviour
{
	public void Start()
	{
		Renderer rend;
		foreach(Transform child in transform)
		{
			// Only grandchildren are visited; children and deeper levels are left untouched.
			foreach(Transform grandChild in child)
			{
				rend = (Renderer)grandChild.GetComponent(typeof(Renderer));
				if(rend != null)
				{
					rend.renderer.enabled = false;
				}
			}
		}
	}

}
