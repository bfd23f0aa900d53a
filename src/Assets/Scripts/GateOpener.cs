/*
 * Two seconds after start, rotates this object once about its y axis, then clears the flag so the
 * turn happens in a single frame.
 */
using UnityEngine;
using System.Collections;
public class GateOpener : MonoBehaviour {

	bool raceStarted;
	void Start () {
		StartCoroutine ("OpenGate");
	}
	void Update () {
		if(raceStarted)
		{
			transform.Rotate(transform.rotation.x,transform.rotation.y+90f,transform.rotation.z);
			raceStarted=false;
	
		}
	
	}
	IEnumerator OpenGate()
	{
		yield return new WaitForSeconds (2f);
		raceStarted = true;
	}
}
