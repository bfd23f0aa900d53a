/*
 * Awake swaps Dogs for the camel set chosen by CamelType before Start runs. Start then finds the
 * racer named by the stored choice plus one, gives it tap control in place of automatic speed, and
 * points the follow camera at it.
 */
using UnityEngine;

public class SelectedDog : MonoBehaviour {

	int selectedDog;
	public GameObject[] Dogs,Camels1,Camels2;
	public SmoothFollowCSharp camera;
	public GameObject Camel1,Camel2;
	void Awake()
	{

		if(PlayerPrefs.GetInt("CamelType")==1)
		{

			Camel1.SetActive(true);
			Dogs=Camels1;
		}
		if(PlayerPrefs.GetInt("CamelType")==2)
		{
			
			Camel2.SetActive(true);
			Dogs=Camels2;
		}
		if(PlayerPrefs.GetInt("CamelType")==0)
		{
			
		}
	}
	// Use this for initialization
	void Start () {
		selectedDog = PlayerPrefs.GetInt("SelectedDog");

		selectedDog +=1;
		for(int i=0;i<Dogs.Length;i++)
		{
			if ((selectedDog).ToString()==Dogs[i].name)
			{
				Dogs[i].GetComponent<SpeedController>().enabled = false;
				Dogs[i].GetComponent<TapSpeedControll>().enabled = true;
				camera.target=Dogs[i].transform;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
