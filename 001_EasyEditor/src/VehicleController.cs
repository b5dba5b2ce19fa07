using UnityEngine;

/// <summary>
/// A vehicle the player can get into (RideTriger): while isCanUse it drives on the "Vertical" axis
/// and steers on "Horizontal"; otherwise it stands still.
/// </summary>
public class VehicleController : MonoBehaviour
{
	public bool isCanUse;
	public float speed = 10;
	public float turnSpeed = 60;

	void Update()
	{
		if (!isCanUse)
			return;
		float move = Input.GetAxis("Vertical");
		transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime * Mathf.Sign(move), 0);
		transform.Translate(0, 0, move * speed * Time.deltaTime);
	}
}
