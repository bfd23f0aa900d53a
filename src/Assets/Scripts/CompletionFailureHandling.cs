/*
 * Serves two trigger volumes told apart by object name: NearCompletionPoint switches to the finish
 * camera and slows time, and CompletionPoint records each Dog-tagged finisher in arrival order.
 * The first finisher starts WinnerDecision. It compares finisher names with the chosen dog, writes
 * the new balance to PlayerPrefs and shows the win or loss panel, using bet values read in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CompletionFailureHandling : MonoBehaviour {

	public GameObject mainCamera,camera;
	public GameObject[] Dogs;
	
	int finishedDogs;
	int betAmount,expectedEarning,betType,totalBalance;
	int selectedDog;
	public Text completePanelText,failPanelText,WinlossAmount;
	// Use this for initialization
	void Start () {
		betAmount = PlayerPrefs.GetInt("BetAmount");
		expectedEarning = PlayerPrefs.GetInt("ExpectedEarning");
		betType = PlayerPrefs.GetInt("BetType");
		totalBalance = PlayerPrefs.GetInt("TotalBalance");
		selectedDog = PlayerPrefs.GetInt("SelectedDog");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider collider)
	{
		Debug.Log ("Triggered");

		if(collider.gameObject.tag=="Dog" && gameObject.name=="NearCompletionPoint")
		{
			camera.SetActive(true);
			mainCamera.SetActive(false);
			// WaitForSeconds counts scaled time, so while this 0.4 holds, a 2 second wait lasts 5
			// real seconds.
			Time.timeScale = 0.4f;

		}

		if(collider.gameObject.tag=="Dog" && gameObject.name=="CompletionPoint")
		{
			// The tagged collider sits on a child, so its parent object is stored; the parent's
			// name is what the bet checks compare.
			Dogs[finishedDogs] = collider.gameObject.transform.parent.gameObject;
			finishedDogs++;
			// Only the first arrival starts the decision; later arrivals keep filling Dogs in
			// order.
			if(finishedDogs==1)
			{

			
				StartCoroutine ("WinnerDecision");
			}
		}
	}
	IEnumerator WinnerDecision()
	{

		Debug.Log ("Winner Dog"+Dogs[0].name);
		Debug.Log ("Your Dog"+Dogs[0].name);

		

		yield return new WaitForSeconds (2f);
		// a place bet reads the first two dogs to cross, a show bet the first three
		while(finishedDogs<betType)
			yield return null;


		// A name matches when it equals the zero-based choice plus one, e.g. SelectedDog 2 needs a
		// dog named 3; type 0 pays a flat 10.
		if(betType==0)
		{
			if((selectedDog+1).ToString()==Dogs[0].name)
			{
				Debug.Log("MyDesiredCondition");
				PlayerPrefs.SetInt("TotalBalance",10+totalBalance);
				Debug.Log ("Win and Balance = "+(10+totalBalance));
				completePanelText.text =(10+totalBalance).ToString();
				StartCoroutine ("LevelComplete");
				WinlossAmount.gameObject.SetActive(true);
				WinlossAmount.color=Color.green;
				WinlossAmount.text = "+10§";
				
				yield break;
			}
			
		}
		if(betType==1)
		{
			if((selectedDog+1).ToString()==Dogs[0].name)
			{
				// The stake left TotalBalance when the bet was placed, so a win adds the full
				// earning: a stake of 10 on Win gives 100 - 10 + 40 = 130.
				PlayerPrefs.SetInt("TotalBalance",expectedEarning+totalBalance);
				Debug.Log ("Win and Balance = "+(expectedEarning+totalBalance));
				completePanelText.text =(expectedEarning+totalBalance).ToString();
				StartCoroutine ("LevelComplete");
				WinlossAmount.gameObject.SetActive(true);
				WinlossAmount.color=Color.green;
				WinlossAmount.text = "+"+expectedEarning.ToString()+"§";
				
				yield break;
				
			}
		}
		if(betType==2 &&
		   ((selectedDog+1).ToString()==Dogs[0].name  ||
		   (selectedDog+1).ToString()==Dogs[1].name)
		   )
		{
			PlayerPrefs.SetInt("TotalBalance",expectedEarning+totalBalance);
			Debug.Log ("Place and Balance = "+(expectedEarning+totalBalance));
			completePanelText.text =(expectedEarning+totalBalance).ToString();
			StartCoroutine ("LevelComplete");
			WinlossAmount.gameObject.SetActive(true);
			WinlossAmount.color=Color.green;
			WinlossAmount.text = "+"+expectedEarning.ToString()+"§";
		}
		else if(betType==3 &&
		   ((selectedDog+1).ToString()==Dogs[0].name  ||
		   (selectedDog+1).ToString()==Dogs[1].name ||
		   (selectedDog+1).ToString()==Dogs[2].name)

		   )
		{
			PlayerPrefs.SetInt("TotalBalance",expectedEarning+totalBalance);
			Debug.Log ("Show and Balance = "+(expectedEarning+totalBalance));
			completePanelText.text =(expectedEarning+totalBalance).ToString();
			StartCoroutine ("LevelComplete");
			WinlossAmount.gameObject.SetActive(true);
			WinlossAmount.color=Color.green;
			WinlossAmount.text = "+"+expectedEarning.ToString()+"§";
		}	
		else
		{
			// Reached when type 0 or 1 misses first place, or when no checked place matches for
			// type 2 or 3; the stored balance is left as it is.
			Debug.Log("Loose and Balance = "+totalBalance);
			failPanelText.text =PlayerPrefs.GetInt("TotalBalance").ToString();
			StartCoroutine ("LevelFailed");
			WinlossAmount.gameObject.SetActive(true);
			WinlossAmount.color=Color.red;
			if(betType!=0)
			{
				WinlossAmount.text = "-"+betAmount.ToString()+"§";
			}
	
		}



	}
	/// <summary>
	/// Each result coroutine waits one second before raising its GamePlayValues flag.
	/// </summary>
	IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds (1f);
		GamePlayValues.islevelCompleted = true;

	}
	IEnumerator LevelFailed()
	{
		yield return new WaitForSeconds (1f);
		GamePlayValues.isLevelFailed = true;
		
	}
}
