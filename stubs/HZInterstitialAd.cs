// Stands in for the Heyzap interstitial ad service: no ad is shown, each call is logged.
using UnityEngine;

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("Ad: Heyzap interstitial"); }
}
