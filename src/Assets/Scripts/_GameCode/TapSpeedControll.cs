/*
 * Each tap adds 0.5 to velocity, and once the race starts velocity eases back toward 8 every frame
 * and drives hoMove and the Run animation. x maps velocity onto the bar: 9 gives 0 and 13.5 gives
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class TapSpeedControll : MonoBehaviour {
	
	public float velocity = 9f;
	public float x=1f;

	public RectTransform bar;
	public Text CommentText;
	RectTransform commentRect;
	public float animationSpeed;
	void Start () {

		commentRect = CommentText.gameObject.GetComponent<RectTransform>();
		InvokeRepeating("TappingComment",1,1);
	}
	
	// Update is called once per frame
	void Update () {
		if(commentRect.localScale.x>0)
		{
			if(commentRect.localScale.y>0)
			{
				commentRect.localScale = new Vector3(commentRect.localScale.x-0.01f,commentRect.localScale.y-0.01f,1f);
			}
		}
		if(GetComponent<AnimationStart>().raceStartedflag)
		{
			velocity = Mathf.Lerp(velocity,8f,Time.deltaTime);
			Debug.Log("velocity = "+velocity);
			GetComponent<hoMove>().ChangeSpeed(velocity);
		}
		animationSpeed = 2*(velocity/20);
		animation["Run"].speed = animationSpeed;
		x= (velocity-9f)/4.5f;
		// Bar width is 1 - x: green above a velocity of 11.7, yellow above 10.35, otherwise red;
		// the same bands pick the comment text.
		if((1-x)<0.4f)
		{
			bar.gameObject.GetComponent<Image>().color = Color.green;
		}
		else if((1-x)<0.7f)
		{
			bar.gameObject.GetComponent<Image>().color = Color.yellow;
		}
		else
		{
			bar.gameObject.GetComponent<Image>().color = Color.red;
		}
		if(x<=1)
		bar.localScale = new Vector3(1-x,2,1);
	}
	public void Tapping()
	{
		velocity += 0.5f;
	}
	void TappingComment()
	{
		// Each second the comment pops back to full size, and Update then shrinks it by 0.01 a
		// frame.
		commentRect.localScale = new Vector3(1f,1f,1f);
		if((1-x)<0.4f)
		{
			CommentText.text = "Excellent";
		}
		else if((1-x)<0.7f)
		{
			CommentText.text = "Good";
		}
		else
		{
			CommentText.text = "Missed";
		}
	}
}
