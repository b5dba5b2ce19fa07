// Stand-in for the Realistic Car Controller v2 car controller (plugin not available): the state
// the game sets and reads (control on or off, steer angle, top speed) and the "All Audio Sources"
// child the controller makes for its sounds. It drives nothing: no wheels, engine or physics.
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public float steerAngle = 40f;
	public float maxspeed = 220f;

	void Start()
	{
		if (transform.Find("All Audio Sources") == null)
			new GameObject("All Audio Sources").transform.SetParent(transform, false);
	}
}
