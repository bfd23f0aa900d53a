// Stands in for hoMove, the mover of the Simple Waypoint System package: here the path is a straight
// track, and a started mover goes forward along its rotation at speed units a second of game time.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;
	bool moving;

	public void StartMove()
	{
		moving = true;
	}

	public void ChangeSpeed(float value)
	{
		speed = value;
	}

	void Update()
	{
		if (moving)
			transform.position += transform.rotation * Vector3.forward * speed * Time.deltaTime;
	}
}
