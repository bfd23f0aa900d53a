/*
 * Slides the camera toward targetx, which Left and Right step by 7 between 0 and 49; Next saves
 * targetx divided by 7 as a zero-based choice, e.g. 21 gives 3.
 */
using UnityEngine;

public class DogSelectionController : MonoBehaviour {
	public GameObject camera;
	float targetx;
	float currentx;
	public GameObject Camel1,Camel2;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("CamelType")==1)
		{
			Camel1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("CamelType")==2)
		{
			Camel2.SetActive(true);
		}

		// Undoes the 0.4 slow motion set at the race finish.
		Time.timeScale=1f;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(((int)targetx)/7);
		currentx = Mathf.Lerp(currentx,targetx,Time.deltaTime);
		camera.transform.position = new Vector3(currentx,camera.transform.position.y,camera.transform.position.z);

	}
	public void Left()
	{
		if(targetx>0)
		targetx-=7;
	}
	public void Right()
	{
		if(targetx<49)
		targetx+=7;
	}
	public void Next()
	{

		PlayerPrefs.SetInt("SelectedDog",((int)targetx)/7);

		Debug.Log(PlayerPrefs.GetInt("SelectedDog"));
		Application.LoadLevel("UILevelSelection");
	}
}
