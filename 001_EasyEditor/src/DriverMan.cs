/*
 * Each frame, the sign of the horizontal input picks an Animator state: positive is
 * DriveTurnRight, negative is DriveTurnLeft, zero is IdleDrive.
 */
using UnityEngine;
using CnControls;
public class DriverMan : MonoBehaviour
{
	Animator animator;
	float oldAxis;
	void Start()
	{
		animator = GetComponent<Animator>();
	}

	void Update()
	{
		if (CnInputManager.GetAxis("Horizontal") > 0)
		{
			// The current state of layer 0 is checked first, so the 0.1-second cross-fade starts
			// once when the input changes and is not restarted on every frame.
			if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"))
				animator.CrossFade("DriveTurnRight", 0.1f);
		}
		if (CnInputManager.GetAxis("Horizontal") < 0)
		{
			if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"))
				animator.CrossFade("DriveTurnLeft", 0.1f);
		}
		if (CnInputManager.GetAxis("Horizontal") == 0)
		{
			if (!animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"))
				animator.CrossFade("IdleDrive", 0.1f);
		}
		
		oldAxis = CnInputManager.GetAxis("Horizontal");

	}

}
