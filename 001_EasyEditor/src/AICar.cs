/*
 * Steers yaw-only toward a linked chain of RoadPoint objects and moves on to point.next within 3
 * units, while FixedUpdate holds the forward speed at 10 and pushes the body down.
 */
using UnityEngine;

public class AICar : MonoBehaviour
{
	public RoadPoint point;
	Vector3 oldRotation;
	Vector3 saveangle;
	void Start ()
	{
	}

	void Update ()
	{
		if (point == null) {
			return;
		}
		// LookAt only yields the goal angles. The old rotation is restored so that RotateTowards
		// caps turning at 100 degrees per second.
		oldRotation = transform.eulerAngles;
		transform.LookAt (point.transform);
		saveangle = transform.eulerAngles;
		transform.eulerAngles = oldRotation;
		saveangle.x = 0;
		saveangle.z = 0;
		transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (saveangle), 100 * Time.deltaTime);
		if (Vector3.Distance (transform.position, point.transform.position) < 3) {
			point = point.next;
		}
	}

	void FixedUpdate(){
		GetComponent<Rigidbody>().velocity=transform.forward*10;
		GetComponent<Rigidbody>().AddForce(-transform.up*10000);
	}
}
