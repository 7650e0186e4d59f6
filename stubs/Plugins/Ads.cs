// Stand-ins for the MoPub ads plug-in and the Google Analytics v4 plug-in: they print what they
// are asked and show or send nothing.
using UnityEngine;

public enum MoPubAdPosition { topLeft, topCenter, topRight, bottomLeft, bottomCenter, bottomRight }

public static class MoPubAds
{
	/// <summary>The PlayerPrefs key that is 1 once ads were bought away.</summary>
	public const string _RemoveAdPrefs = "removeads";
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	static void Asked(string what) { Debug.Log("[ads stand-in] " + what); }
	public static void initBanner(string adUnitId, MoPubAdPosition position) { Asked("initBanner " + adUnitId + " " + position); }
	public static void showBanner() { Asked("showBanner"); }
	public static void hideBanner() { Asked("hideBanner"); }
	public static void destroyBanner() { Asked("destroyBanner"); }
	public static void loadAd(string adUnitId) { Asked("loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Asked("showAd " + adUnitId); }
	public static void destroyAd(string adUnitId) { Asked("destroyAd " + adUnitId); }
}

public class GoogleAnalyticsV4
{
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
	public static GoogleAnalyticsV4 getInstance() { return instance; }
	public void LogScreen(string title) { Debug.Log("[analytics stand-in] LogScreen " + title); }
}
