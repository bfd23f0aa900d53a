using UnityEngine;

/// <summary>
/// Straight-line distance to endPoint, refreshed every frame. endPoint must be assigned.
/// </summary>
public class RemainingDistance : MonoBehaviour {

	public Transform endPoint;
	public float remainingDistance;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		remainingDistance = Vector3.Distance(transform.position,endPoint.position);
	
	}
}
