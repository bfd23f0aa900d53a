/*
 * Once a second, copies each child's RemainingDistance value and name into two parallel arrays,
 * then sorts both together so index 0 holds the child nearest its end point.
 */
using UnityEngine;

public class PositionHandling : MonoBehaviour {

	public float[] distanceOfDog;
	public string[] dogNumber;
	void Start () {
		InvokeRepeating("PositionGetter",1,1);
	}
	
	void Update () {
	
	}
	public void  PositionGetter()
	{
		for(int i=0;i<(transform.childCount);i++)
		{
			distanceOfDog[i] = transform.GetChild(i).gameObject.GetComponent<RemainingDistance>().remainingDistance;
			dogNumber[i] = transform.GetChild(i).name;

		}

		PositionSetter();
	}

	public void  PositionSetter()
	{
		for(int i=0;i<(transform.childCount);i++)
		{
			for(int j=0;j<(transform.childCount);j++)
			{
				// Swapping whenever the i entry is smaller sorts ascending, e.g. 5,2,8 becomes
				// 2,5,8.
				if(distanceOfDog[i]<distanceOfDog[j])
				{
					float tempDistance = distanceOfDog[i];
					string tempNumber = dogNumber[i];
					distanceOfDog[i] = distanceOfDog[j];
					dogNumber[i] = dogNumber[j];
					distanceOfDog[j] = tempDistance;
					dogNumber[j] = tempNumber;
				}
			}
		}
	}
}
