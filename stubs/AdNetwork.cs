// Stands in for the game's ad services (AdMob, Chartboost, LeadBolt): no ad is shown, each call is logged.
using UnityEngine;

public static class AdNetwork
{
	public static void loadAdNetwork() { Debug.Log("Ads: AdMob, Chartboost and LeadBolt set up"); }
	public static void showAdMobInterstitial() { Debug.Log("Ad: AdMob interstitial"); }
	public static void showChartboost() { Debug.Log("Ad: Chartboost"); }
	public static void showLeadBoltInterstitial() { Debug.Log("Ad: LeadBolt interstitial"); }
}
