// Stand-in for the Chartboost Android plug-in, an ad service that is not rebuilt here. There is no ad network:
// nothing is ever cached and no event is ever raised, so intro and outro end through their own timeout.
using System;

#pragma warning disable 67

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) {
	}

	public static void cacheInterstitial() {
	}

	public static bool hasCachedInterstitial() {
		return false;
	}

	public static void showInterstitial() {
	}
}

public static class ChartBoostAndroidManager
{
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action didFailToLoadInterstitialEvent;
}
