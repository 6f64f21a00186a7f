// Stand-in for the MoPub ad SDK (not the SDK): each call prints itself and its ad unit id. No ad is
// loaded or shown and nothing calls back.
using System;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "_bannerAdUnitId";
	public static string _interstitialOnStartId = "_interstitialOnStartId";
	public static string _interstitialOnGpEndId = "_interstitialOnGpEndId";
	public static string _HeyZappVideoRewardId = "_HeyZappVideoRewardId";
	public static string _locMainMenuScene = "_locMainMenuScene";

	static void Print (string call, string adUnitId) => Console.WriteLine ("MoPubAds." + call + " " + adUnitId);

	public static void initBanner (string adUnitId, MoPubAdPosition position) => Print ("initBanner", adUnitId);
	public static void hideBanner () => Console.WriteLine ("MoPubAds.hideBanner");
	public static void loadAd (string adUnitId) => Print ("loadAd", adUnitId);
	public static void showAd (string adUnitId) => Print ("showAd", adUnitId);
	public static void destroyAd (string adUnitId) => Print ("destroyAd", adUnitId);
	public static void initializeRewardVideo (string adUnitId) => Print ("initializeRewardVideo", adUnitId);
	public static void requestRewardVideo (string adUnitId) => Print ("requestRewardVideo", adUnitId);
	public static void showRewardVideo (string adUnitId) => Print ("showRewardVideo", adUnitId);
}
