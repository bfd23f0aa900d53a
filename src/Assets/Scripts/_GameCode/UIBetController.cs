/*
 * The three bet buttons exclude one another; each frame, Update turns the selected one into
 * betType and expectedEarning and enlarges pressed buttons. The shown amount counts one unit per
 * frame toward amount, so a step of 10 takes ten frames, and the expected earning follows that
 * counted value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBetController : MonoBehaviour {

	public RectTransform show,place,win,increment,decrement;
	public Text amountText,expectedText,totalText;
	bool showClicked=false,placeClicked=false,winClicked=false,incrementClicked = false,decrementClicked = false;
	public int amount;
	public int expectedEarning;
	public int betType;
	int currentAmount;
	void Start () {
		currentAmount = amount;
	}
	
	// Update is called once per frame
	void Update () {

		if(showClicked)
		{
			// Type numbers match the finish handler: 3 (show) pays 2x, 2 (place) 3x and 1 (win)
			// 4x, e.g. a stake of 20 on place expects 60.
			betType = 3;
			expectedEarning = currentAmount*2;
			show.localScale = new Vector3(2,2,1);
		}
		if(!showClicked)
		{
			show.localScale = new Vector3(1,1,1);
		}
		
		if(placeClicked)
		{
			betType = 2;
			expectedEarning = currentAmount*3;
			place.localScale = new Vector3(2,2,1);
		}
		if(!placeClicked)
		{
			place.localScale = new Vector3(1,1,1);
		}
		
		if(winClicked)
		{
			betType =1;
			expectedEarning = currentAmount*4;
			win.localScale = new Vector3(2,2,1);
		}
		if(!winClicked)
		{
			win.localScale = new Vector3(1,1,1);
		}

		if(incrementClicked)
		{
			increment.localScale = new Vector3(2,2,1);
		}
		if(!incrementClicked)
		{
			increment.localScale = new Vector3(1,1,1);
		}
		if(decrementClicked)
		{
			decrement.localScale = new Vector3(2,2,1);
		}
		if(!decrementClicked)
		{
			decrement.localScale = new Vector3(1,1,1);
		}
		if(currentAmount>amount)
		{
			currentAmount--;
		}
		if(currentAmount<amount)
		{
			currentAmount++;
		}
		amountText.text = currentAmount.ToString();
		expectedText.text =expectedEarning.ToString();
 	}
	public void ShowClick()
	{
		showClicked = true;
		placeClicked = false;
		winClicked = false;
	}
	public void PlaceClick()
	{
		placeClicked = true;
		winClicked = false;
		showClicked = false;
	}
	public void WinClick()
	{
		winClicked = true;
		showClicked = false;
		placeClicked = false;
	}
	public void Increment()
	{
		// Amount moves in steps of 10; an increment is allowed while it is below the total cash, a
		// decrement while it is above zero.
		if(amount<GetComponent<BetController>().totalCash)
		{
			incrementClicked = true;
			amount+=10;

		}
	}
	public void Decrement()
	{
		if(amount>0)
		{
			amount-=10;
			decrementClicked = true;
		}
	}
	public void Released()
	{
		// Called when a step button is let go, returning it to normal size.
		incrementClicked=false;
		decrementClicked=false;
	}
	public void TotalCash(int cash)
	{
		totalText.text = cash.ToString();
	}

}
