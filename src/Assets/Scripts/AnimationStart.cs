using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// After a 2 s delay, starts the run animation, the start sound and the path movement, then raises
/// raceStartedflag.
/// </summary>
public class AnimationStart : MonoBehaviour {
	public bool raceStartedflag;
	public AudioSource clip;
	// Use this for initialization
	void Start () {
		StartCoroutine ("RaceStarted");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The 2 s wait equals the GateOpener delay, so movement begins as the gate turns.
	/// </summary>
	IEnumerator RaceStarted(){
		yield return new WaitForSeconds (2f);
		animation.Play ();
		clip.Play ();
		GetComponent<hoMove>().StartMove();
		// TapSpeedControll only drives speed once this flag is true.
		raceStartedflag=true;
	}

}
