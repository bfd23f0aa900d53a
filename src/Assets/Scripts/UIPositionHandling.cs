using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the current ranking. texts[0] gets the leader's name.
/// </summary>
public class UIPositionHandling : MonoBehaviour {

	public string[] dog;
	public Text[] texts;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		dog = GetComponent<PositionHandling>().dogNumber;
		// texts must not be longer than dogNumber.
		for(int i=0;i<texts.Length;i++)
		{
			texts[i].text = dog[i].ToString();
		}
	}
}
