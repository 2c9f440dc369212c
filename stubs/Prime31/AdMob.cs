// Stand-in for the AdMob Android plug-in (an ad service): no ads are fetched; the banners created, shown
// and hidden are recorded for the player to read.
using System.Collections.Generic;

public enum AdMobAndroidAd { BANNER, SMART_BANNER }

public static class AdMobAndroid
{
    public sealed class Banner
    {
        public AdMobAndroidAd type;
        public float x, y;
        public bool hidden;
    }

    public static string publisherId;
    public static readonly List<Banner> banners = new List<Banner>();

    public static void Reset()
    {
        publisherId = null;
        banners.Clear();
    }

    public static void init(string publisherId) => AdMobAndroid.publisherId = publisherId;

    /// <summary>A device value; the stand-in's screen has a density of 1.</summary>
    public static float getScreenDensity() => 1f;

    public static void createBanner(AdMobAndroidAd type, float x, float y) =>
        banners.Add(new Banner { type = type, x = x, y = y });

    /// <summary>Hides or shows the banners; with none created it does nothing.</summary>
    public static void hideBanner(bool hide)
    {
        foreach (Banner b in banners) b.hidden = hide;
    }
}
