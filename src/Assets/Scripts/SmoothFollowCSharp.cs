/*
 * Keeps the camera distance behind and height above a target, damping yaw and height in each
 * LateUpdate so it trails the target after the target has moved that frame. A frame counter
 * changes the yaw offset at set frames to swing the view around the runner.
 */
using UnityEngine;



[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollowCSharp : MonoBehaviour
{
    public Transform target;
	public Transform[] newTargets;
	public float value;
	int camposition;
	public int i;
    public float distance = 10f;
    public float height = 5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
	public GameObject Camel1,Camel2;
	void Awake()
	{
	
		if(PlayerPrefs.GetInt("Level#")==1)
		{
			if(PlayerPrefs.GetInt("CamelType")==1)
			{
				Camel1.SetActive(true);
				target = Camel1.transform.GetChild(3);
			}
			if(PlayerPrefs.GetInt("CamelType")==2)
			{
				Camel2.SetActive(true);
				target = Camel2.transform.GetChild(3);

			}
		}
	}
	void Start()
	{
		if (!target)
		return;



	}
    void LateUpdate ()
    {
		if (!target)
		return;

	
		i++;
		// At 60 frames per second these switches come about every 8 seconds: 270 at frame 500,
		// then 0, 60 and -120.
		if(i==500)
		{
			value = 270f;
		}
		if(i==1000)
		{
			value = 0f;
		}
		if(i==1500)
		{
			value = 60f;
		}
		if(i==2000)
		{
			value = -120f;
		}
		 float wantedRotationAngle = target.eulerAngles.y;
		 float wantedHeight = target.position.y + height;
		 float currentRotationAngle = transform.eulerAngles.y;
		 float currentHeight = transform.position.y;
		 
		 
		 // With rotationDamping 3 and a 0.02 second frame, each step closes 6% of the remaining
		 // yaw gap.
		 currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle+value, rotationDamping*Time.deltaTime);
		 currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		 
		 
		 Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		 
		 
		 transform.position = target.position;
		 transform.position -= currentRotation * Vector3.forward * distance;
		 
		 
		 transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		 transform.LookAt(target);
    }
}
