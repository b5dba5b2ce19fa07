using UnityEngine;

/// <summary>
/// 停车区域: the car parks by keeping its "ParkCube" inside the center trigger for parkTime.
/// The bar shows the progress; on success it posts "ParkComplete" (the game rule takes control
/// and switches to "Camera2") and sends "ParkOK" with the parked cube to the scripts on this
/// object (BusParkMission lets the passengers board, ConnectBodyToTruck hooks up the body).
/// </summary>
public class ParkArea : MonoBehaviour
{
	public ParkTriger center;
	public ParkInfo info;
	public float parkTime = 2;
	public bool succeed;
	float timer;

	void Update()
	{
		if (succeed)
			return;
		// Leaving the center starts the count again.
		timer = center.hitCount > 0 ? timer + Time.deltaTime : 0;
		if (info)
			info.SetBar(Mathf.Clamp01(timer / parkTime));
		if (timer >= parkTime && center.target)
		{
			succeed = true;
			NotificationCenter.DefaultCenter.PostNotification(this, "ParkComplete");
			SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
