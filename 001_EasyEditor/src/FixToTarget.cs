/*
 * Copies the target's position and facing onto this object every frame in LateUpdate, after Update
 * movement.
 */
using UnityEngine;

public class FixToTarget : MonoBehaviour
{
	public Transform target;

	// Use this for initialization
	void Start()
	{

	}

	void LateUpdate()
	{
		transform.position = target.position;
		transform.forward = target.forward;
	}
}
