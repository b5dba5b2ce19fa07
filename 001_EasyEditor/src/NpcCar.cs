/*
 * Moves an NPC car along TrafficInfoPoint targets by setting its transform. In the run state it
 * sleeps its Rigidbody, steers toward target, snaps to the ground, moves forward by nowSpeed and
 * picks the next point on arrival. A hit from a rigidbody outside the NpcCar layer stops it for a
 * random time. Leaving CarMainTrigger destroys it.
 */
using UnityEngine;

public class NpcCar : MonoBehaviour
{

	public TrafficInfoPoint target;
	//前置障碍检测射线
	public Transform ray;
	//射线距离
	public float rayDistance = 0.5f;
	public LayerMask groundLayer;
	public LayerMask barrierLayer;
	//状态
	public NpcCarState state;
	//速度
	public float speed = 5f;
	public float hitSleepTime = 5f;
	//目前速度
	public float nowSpeed;

	Vector3 point1;
	Vector3 point2;

	//轮子
	public Transform[] wheels;

	void Start ()
	{
		// A random offset of 0 to 1 on top of speed.
		nowSpeed = speed + Random.Range (0f, 1f);
	}

	void Update ()
	{
		if (state == NpcCarState.run) {
			Run ();
		}
	}
	//检测障碍
	bool DetectBarrier ()
	{
		//如果发现障碍
		if (Physics.Raycast (ray.position, ray.forward, rayDistance, barrierLayer)) {
			
			return true;
		}
		return false;
	}

	void Pause ()
	{

	}

	void Run ()
	{
		GetComponent<Rigidbody> ().Sleep ();
			// Forward moves a fraction 2*deltaTime of the way toward the target direction, which
			// smooths turns.
			transform.forward = Vector3.Lerp (transform.forward, (target.transform.position - transform.position).normalized, 2f * Time.deltaTime);
			//根据射线检测平地角度
			RaycastHit hit;
			if (Physics.Raycast (transform.position + transform.up * 3, -transform.up, out hit, 20f, groundLayer)) {
				//根据角度设置转向
				float y = transform.eulerAngles.y;
				Quaternion oldTran = transform.rotation;
				transform.up = hit.normal;
				transform.position = hit.point;
				transform.Rotate (0, y, 0);
				Quaternion newTran = transform.rotation;
				transform.rotation = oldTran;
				transform.rotation = Quaternion.Lerp (transform.rotation, newTran, 5f * Time.deltaTime);
			}
		//开始移动
			transform.Translate (0, 0, nowSpeed * Time.deltaTime);
		//检测是否到达目的地
		if (DetectReachTarget ()) {
			//有下个绑定点
			if (target.nextTrafficPoint != null) {
				target = target.nextTrafficPoint;
			}
			//有连接的点
			else if (target.connnetPoints.Length > 0) {
				target = target.connnetPoints [Random.Range (0, target.connnetPoints.Length)];
			}
		}

		//检测前方是否有障碍
		if (DetectBarrier ()) {
			// Braking runs at 30 per second and recovery at 3 toward speed, so the random start
			// offset fades once the path is clear.
			nowSpeed = Mathf.MoveTowards (nowSpeed, 0, 30 * Time.deltaTime);
		} else {
			nowSpeed = Mathf.MoveTowards (nowSpeed, speed, 3 * Time.deltaTime);
		}

		//轮子滚动
		for (int i = 0; i < wheels.Length; i++) {
			wheels [i].transform.Rotate (nowSpeed * Time.deltaTime * 100, 0, 0);
		}
	}

	bool DetectReachTarget ()
	{
		point1 = transform.position;
		point2 = target.transform.position;
		point1.y = 0;
		point2.y = 0;
		// Height is ignored. A car at (0,5,0) and a target at (3,0,4) are 5 apart, so the target
		// counts as reached.
		if (Vector3.Distance (point1, point2) < 6) {
			return true;
		}
		return false;
	}
	void Hit ()
	{
		
	}
	//碰撞汽车
	void OnCollisionEnter (Collision collision)
	{
		if (state == NpcCarState.run && collision.rigidbody != null && LayerMask.LayerToName (collision.gameObject.layer) != "NpcCar") {
			nowSpeed = 0;
			state = NpcCarState.hit;
			Invoke ("ChangeToRun", Random.Range (2f, hitSleepTime));
		}
	}

	#region 显示检测


	void OnDrawGizmos ()
	{
		if (ray != null) {
			Gizmos.color = Color.red;
			Gizmos.DrawLine (ray.position, ray.position + ray.forward * rayDistance);
		}
	}
	#endregion
	void ChangeToRun ()
	{
		state = NpcCarState.run;
	}

	public enum NpcCarState
	{
		run = 0,
		hit = 1,
		pause = 2,
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "CarMainTrigger") {
			Destroy (gameObject);
		}
	}
}
