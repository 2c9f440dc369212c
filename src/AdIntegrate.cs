/*
 * Sets up banner ads once per run in the free version. Awake records the singleton and classifies
 * the device as tablet or phone by screen size. Start creates the listener and manager objects and
 * one banner only when CONTROLLER.isFreeVersion is true. HideAd and ShowAd then toggle that banner
 * through the plugin.
 */
using UnityEngine;

[System.Serializable]
public class AdIntegrate : MonoBehaviour
{
	public bool bannerOnBottom;
	public bool allowLandscapeOrientations=true;
	public string adMob_PublisherID;
	
	public GameObject AdMobEventListener;
	public GameObject AdMobManager;

	public static AdIntegrate instance;
	
	private string deviceType;

	private GameObject AdMobListenerGO;
	private GameObject AdMobManagerGO;

	protected void Awake()
	{
		instance=this;
		// Kept across scene loads so that instance stays valid after scene changes.
		DontDestroyOnLoad(this);
		
		// A side of 1000 pixels or more in either direction counts as a tablet; for example,
		// 1280x720 is a tablet and 960x640 is a phone.
		if(Screen.width>=1000 || Screen.height>=1000)
			deviceType="tablet";
		else	
			deviceType="phone";
	}
	
	protected void Start()
	{
		if(CONTROLLER.isFreeVersion==true)
			CreateAdMobAds();
	}
	
	private void CreateAdMobAds()
	{
		
		this.AdMobListenerGO = (GameObject)Instantiate(AdMobEventListener);
		this.AdMobListenerGO.gameObject.name = AdMobEventListener.gameObject.name;
		
		this.AdMobManagerGO = (GameObject)Instantiate(AdMobManager);
		this.AdMobManagerGO.gameObject.name = AdMobManager.gameObject.name;
		Debug.Log("AdMod initialized = " + adMob_PublisherID);
		AdMobAndroid.init(adMob_PublisherID);


		float screenDensity=AdMobAndroid.getScreenDensity();
		
		// The banner sits at the top, with x set to half the screen width minus 150 or 160 scaled
		// by screen density. For example, a phone with width 800 and density 2 gets x = 400 - 320
		// = 80.
		if(deviceType=="tablet")		
			AdMobAndroid.createBanner( AdMobAndroidAd.SMART_BANNER, Screen.width/2-(150*screenDensity), 0 ); // this method needs AdSize, x-offset and y-offset
		else
		AdMobAndroid.createBanner( AdMobAndroidAd.BANNER, Screen.width/2-(160*screenDensity), 0 );
		
	}
	
	
	public virtual void HideAd()
	{
		AdMobAndroid.hideBanner(true);
	}
	
	public virtual void ShowAd()
	{
		AdMobAndroid.hideBanner(false);
	}
	
	public void Main()
	{
		
	}
}
