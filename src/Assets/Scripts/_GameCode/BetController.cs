/*
 * Seeds a first-ever balance of 100 and shows the stored balance. On Next it saves the chosen bet,
 * deducts the stake and loads the race scene.
 */
using UnityEngine;

public class BetController : MonoBehaviour {
	public int totalCash;
	int showAds=2;
	void Start () {
		if(PlayerPrefs.GetInt("FirstEverPlayed")!=1)
		{
				PlayerPrefs.SetInt("TotalBalance",100);
				PlayerPrefs.SetInt("FirstEverPlayed",1);
		}
		totalCash = PlayerPrefs.GetInt("TotalBalance");
		GetComponent<UIBetController>().TotalCash(totalCash);
	}
	void Update () {
		
	}
	public void NextClick()
	{
		// Next is ignored while the expected earning is zero, as when the shown amount is zero.
		if(GetComponent<UIBetController>().expectedEarning!=0)
		{
			// showAds starts at 2, so the first Next shows Unity Ads and later ones alternate with
			// the other network.
			if((showAds)%2==0)
			{
				StartCoroutine(AdNetworkID_Android.ShowUnityAds());
	
			}
			else if((showAds)%2==1)
			{
				AdNetwork.showLeadBoltInterstitial();
				
			}
			showAds++;

			PlayerPrefs.SetInt("BetAmount",GetComponent<UIBetController>().amount);
			PlayerPrefs.SetInt("ExpectedEarning",GetComponent<UIBetController>().expectedEarning);
			PlayerPrefs.SetInt("BetType",GetComponent<UIBetController>().betType);
			PlayerPrefs.SetInt("TotalBalance",totalCash-GetComponent<UIBetController>().amount);
			Debug.Log("BetAmount -->"+GetComponent<UIBetController>().amount);
			Debug.Log("ExpectedEarning --> "+GetComponent<UIBetController>().expectedEarning);
			Debug.Log("BetType --> "+GetComponent<UIBetController>().betType);
			Debug.Log("TotalBalance --> "+(totalCash-GetComponent<UIBetController>().amount));
			Application.LoadLevel("GamePlay1");
		}
	}
	
}
