/*
 * From 3.2 seconds after start, once a second adds a random 0 to 2 to the runner's hoMove speed
 * and resets it to 10 half a second later, while Update sets the Run animation speed to speed
 * divided by 10.
 */
using UnityEngine;
using System.Collections;
public class SpeedController : MonoBehaviour {

	public float i;
	hoMove HM;
	public float animationSpeed;
	// Use this for initialization
	void Start () {
	
		HM = GetComponent<hoMove>();
		StartCoroutine("RaceStarted");
	}
	
	// Update is called once per frame
	void Update () {
		if (animation.isPlaying)
		{
			animationSpeed = 2*(HM.speed/20);
			animation["Run"].speed = animationSpeed;
		}
	}
	
	void SpeedChange()
	{
		i = Random.Range(0.0f,2.0f);
		HM.ChangeSpeed(HM.speed+i);
		StartCoroutine("NormalSpeed");
	}
	IEnumerator NormalSpeed()
	{
		yield return new WaitForSeconds (0.5f);
		HM.ChangeSpeed (10f);
	}
	IEnumerator RaceStarted(){
		yield return new WaitForSeconds (2.2f);
		InvokeRepeating("SpeedChange",1,1);

	}
}
