using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The follow camera. It eases to the spot behind and above target that the current view
/// (nowFollowData) sets, and looks at the target. ChangeCameraByName picks a view by name.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;

	public List<SmoothFollowData> followDatas = new List<SmoothFollowData>();

	public SmoothFollowData nowFollowData = new SmoothFollowData();

	// World velocity of the target's Rigidbody (zero without one).
	[HideInInspector]
	public Vector3 targetSpeed;

	// Raised with the target and the new view after every view change.
	public event Action<Transform, SmoothFollowData> OnChangeCamera;

	/// <summary>
	/// Switches to the view with this name; a name with no view (or none) keeps the current one.
	/// With immediately the camera jumps to the view instead of easing to it.
	/// </summary>
	public void ChangeCameraByName(string name, bool immediately)
	{
		SmoothFollowData data = followDatas.Find(d => d.name == name);
		if (data == null) {
			return;
		}
		nowFollowData = data;
		if (immediately) {
			Follow(1);
		}
		if (OnChangeCamera != null) {
			OnChangeCamera(target, nowFollowData);
		}
	}

	void LateUpdate()
	{
		if (!target) {
			return;
		}
		Rigidbody body = target.GetComponent<Rigidbody>();
		targetSpeed = body != null ? body.velocity : Vector3.zero;

		Follow(Mathf.Clamp01(nowFollowData.damping * Time.deltaTime));
	}

	void Follow(float t)
	{
		if (!target) {
			return;
		}
		Vector3 wanted = target.position - target.forward * nowFollowData.distance + Vector3.up * nowFollowData.height;
		transform.position = Vector3.Lerp(transform.position, wanted, t);
		transform.LookAt(target.position + Vector3.up * nowFollowData.lookHeight);
	}
}
