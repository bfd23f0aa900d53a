/*
 * Unlocks level icons from the saved count, marks the clicked level and stores its number. On Next
 * it sends level 1 to the bet screen and level 2 straight into its race with BetType 0, the finish
 * handler's flat 10-point bet.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {
	public GameObject levelsSelection;
	public int totalLevels;
	int oldLevel=-1;
	public bool isLevelClicked;
	public GameObject loadingScreen;
	int unLockedLevels,levelNo;
	void Start () {
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		// A fresh install reads 0, so at least one level is always unlocked.
		if(unLockedLevels==0)
		{
			PlayerPrefs.SetInt("unlockedLevels",1);
		}
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		// Starts at child 1, so the first icon's lock is never touched; with 3 unlocked, children
		// 1 and 2 lose their Lock.
		for(int i=1;i<unLockedLevels;i++)
		{
			levelsSelection.transform.GetChild(i).FindChild("Lock").gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnLevelClick(int levelNo)
	{
		// levelNo is 1-based while children are 0-based; the previous highlight is cleared only
		// when a different level is clicked.
		levelsSelection.transform.GetChild(levelNo-1).FindChild("Selected").gameObject.SetActive(true);

		if(oldLevel==-1 || oldLevel!=levelNo)
		{
			if(oldLevel>-1)
			levelsSelection.transform.GetChild(oldLevel-1).FindChild("Selected").gameObject.SetActive(false);

			oldLevel = levelNo;
		}

		isLevelClicked = true;

		PlayerPrefs.SetInt("levelNumber",levelNo);
	}
	public void OnNextClick()
	{

		if(isLevelClicked)
		{
			isLevelClicked = false;
			loadingScreen.SetActive(true);
			levelNo=PlayerPrefs.GetInt("levelNumber");
			Debug.Log(levelNo);
			if(levelNo==1)
			{
				PlayerPrefs.SetInt("Level#",1);
				Application.LoadLevel("UIBetSelection");

			}
			if(levelNo==2)
			{
				PlayerPrefs.SetInt("Level#",2);
				PlayerPrefs.SetInt("BetType",0);
				Application.LoadLevel("GamePlay2");
			}

		}
	}
	public void OnBackClick()
	{
		Application.LoadLevel("UIBetSelection");
	}
	public void OnImageClicked(int iconNo)
	{
		if(iconNo == 1)
		{
			Application.OpenURL("market://details?id=com.example.app1");
		}
		else if(iconNo == 2)
		{
			Application.OpenURL("market://details?id=com.example.app2");
		}
		else if(iconNo == 3)
		{
			Application.OpenURL("market://details?id=com.example.app3");
		}  
		else if(iconNo == 4)
		{
			Application.OpenURL("market://details?id=com.example.app4");
		}   
		else if(iconNo == 5)
		{
			Application.OpenURL("market://details?id=com.example.app5");
		}   
	}
}
