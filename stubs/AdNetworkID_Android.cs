// Stands in for the Unity Ads service: no ad is shown, each call is logged.
using System.Collections;
using UnityEngine;

public static class AdNetworkID_Android
{
	public static void InitializeUnityAds(bool testMode) { Debug.Log("Ads: Unity Ads set up"); }

	public static IEnumerator ShowUnityAds()
	{
		Debug.Log("Ad: Unity Ads video");
		yield break;
	}
}
