/*
 * Controls a full-screen overlay whose alpha is animated by iTween: Awake starts a one-second fade
 * to transparent, Start sizes the overlay and registers it with GameModel, and Hide moves the
 * whole view between the stored hide and show positions.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FadeView : MonoBehaviour
{
	public UIStateToggleBtn fade;

	protected void Awake()
	{
		FadeOut(1);
	}

	protected void Start()
	{
		PageLayout();
		GameModel.instance.SetFadeView(this);
	}

	private void PageLayout()
	{
		// Adds 100 to each screen dimension, so a 1920x1080 screen gives a 2020x1180 overlay.
		int width = Screen.width + 100;
		int height = Screen.height + 100;
		fade.SetSize(width, height);
	}

	public void FadeOut(float sec)
	{
		Hashtable ht = new Hashtable();
		ht.Add("alpha", 0);
		ht.Add("time", sec);
		iTween.FadeTo(fade.gameObject, ht);
	}

	public void FadeIn(float sec)
	{
		Hashtable ht = new Hashtable();
		ht.Add("alpha", 1);
		ht.Add("time", sec);
		iTween.FadeTo(fade.gameObject, ht);
	}

	public void Hide(bool @bool)
	{
		if (@bool == true)
		{
			FadeOut(1);
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		}
		else
		{
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
			Vector3 v3 = gameObject.transform.localPosition;
			v3.z = 1;
			gameObject.transform.localPosition = v3;
		}
	}
}
