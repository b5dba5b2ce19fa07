/*
 * Moves this object's local position to a target while shifting each direct child back by the
 * world offset this causes, so the children keep their world positions. The anchor variant first
 * sets the target to the current local position scaled per axis by anchorValue.
 */
using UnityEngine;

public class AnchorLocalPosition : MonoBehaviour {

	public Vector3 targetPosition = Vector3.zero;
	public Vector3 anchorValue =  Vector3.one;


	private void Reset(){
		targetPosition = transform.localPosition;
	}

	[ContextMenu("SetToAnchorPositionWithoutChangeChildren")]
	public void SetToAnchorPositionWithoutChangeChildren(){
		targetPosition = transform.localPosition;
		targetPosition.x *= anchorValue.x;
		targetPosition.y *= anchorValue.y;
		targetPosition.z *= anchorValue.z;
		SetToTargetPositionWithoutChangeChildren ();
	}
	[ContextMenu("SetToTargetPositionWithoutChangeChildren")]
	public void SetToTargetPositionWithoutChangeChildren(){
		Vector3 oldPosition = transform.position;
		transform.localPosition = targetPosition;
		// The offset is measured in world space after the move, so the parent's rotation and scale
		// are included. Only direct children are shifted; deeper descendants follow their parents.
		Vector3 offset =  transform.position - oldPosition ;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild (i);
			child.transform.position -= offset;
		}
	}
}
