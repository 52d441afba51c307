// Stand-in for the MoPub ads plug-in: it reaches no network and shows no ad; each call is logged.
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnExitId = "interstitial-on-exit";
	public const string _interstitialOnSelectionId = "interstitial-on-selection";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void loadAd (string adUnitId) => Debug.Log ("Ad: load " + adUnitId);
	public static void showAd (string adUnitId) => Debug.Log ("Ad: show " + adUnitId);
	public static void initBanner (string adUnitId, MoPubAdPosition position) => Debug.Log ("Ad: banner " + adUnitId + " at " + position);
	public static void showBanner (string adUnitId) => Debug.Log ("Ad: show banner " + adUnitId);
	public static void hideBanner (string adUnitId) => Debug.Log ("Ad: hide banner " + adUnitId);
}
