/*
 * Initializes the AdMob Android plugin in Awake, ahead of any Start.
 */
using UnityEngine;

[System.Serializable]
public class AdMobCreator : MonoBehaviour
{
	protected void Awake()
	{
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
	}
	// Use this for initialization
	protected void Start () {
	
	}
}
