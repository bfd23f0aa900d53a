/*
 * Each frame, moves this object's x and z to the summed x and z of every cams transform divided by
 * 8, keeping its own height.
 */
using UnityEngine;
public class CameraPosition : MonoBehaviour {
	
	public Transform[] cams;
	float averagex=0f,averagey=0f,averagez=0f;
	void Start () {
	
	}

	void Update () {
		averagex=0f;
		averagey=0f;
		averagez=0f;
		for(int i=0;i<cams.Length;i++)
		{
			averagex+=cams[i].position.x;
			averagey+=cams[i].position.y;
			averagez+=cams[i].position.z;
		}
		averagex = averagex/8;
		averagez = averagez/8;
		averagey = averagey/8;


		transform.position=new Vector3(averagex,transform.position.y,averagez);
			
	}
}
