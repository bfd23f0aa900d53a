/*
 * Plays the attached AudioSource after a delay set by the object's name: 0.5, 1, 1.5 or 2 seconds
 * for names 1 to 4; any other name plays nothing.
 */
using UnityEngine;
using System.Collections;

public class SoundHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("SoundStart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator SoundStart()
	{
		if(gameObject.name=="1")
		{
			yield return new WaitForSeconds(0.5f);
			audio.Play();
		}
		if(gameObject.name=="2")
		{
			yield return new WaitForSeconds(1f);
			audio.Play();
		}
		if(gameObject.name=="3")
		{
			yield return new WaitForSeconds(1.5f);
			audio.Play();
		}
		if(gameObject.name=="4")
		{
			yield return new WaitForSeconds(2f);
			audio.Play();
		}
	}
}
