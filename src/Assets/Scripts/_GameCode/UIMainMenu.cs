/*
 * Shows an interstitial ad on start and when exiting; Escape or Exit swaps the game panel for a
 * confirm panel whose Yes quits and whose No restores the menu.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour {
	public GameObject exitPanel,gamePanel;
	void Start () {
		HZInterstitialAd.show("");
	}
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			HZInterstitialAd.show("");
			gamePanel.SetActive(false);
			exitPanel.SetActive(true);
			
		}
	}
	public void OnPlayClick()
	{
		Application.LoadLevel("UICamelTypeSelection");

	}
	public void OnMoreGamesClick()
	{
		Application.OpenURL("market://search?q=pub:Placeholder Publisher");
	}
	public void OnRemoveAdsClick()
	{
		// Remove Ads only reloads this menu scene.
		Application.LoadLevel("UIMainMenu");
	}
	public void OnExitClick()
	{
		HZInterstitialAd.show("");
		gamePanel.SetActive(false);
		exitPanel.SetActive(true);
		
	}
	public void OnNoClick()
	{
		exitPanel.SetActive(false);
		gamePanel.SetActive(true);
	}
	public void OnYesClick()
	{
		Application.Quit();
	}
}
