/*
 * Each Update, and from the context menu, copies one target's position onto one transform and
 * another target's rotation onto a second transform, in local or world space. Each axis follows
 * the target scaled by its flag, or keeps its own value when the flag is zero or less. Position
 * and rotation run independently, and each is skipped while either of its two transforms is null.
 */
using UnityEngine;

public class TransformTrack : MonoBehaviour {

    /// <summary>
    /// Scratch copy of the tracking transform's own value, overwritten on each TrackInfo call.
    /// </summary>
    public Vector3 tempValue;
    public Transform targetTrackPositionTransform;
    public Transform currentPositionTransform;
    /// <summary>
    /// Result of the last position track, shown in the inspector and overwritten on each call.
    /// </summary>
    public Vector3 targetPositionValue;
    public bool trackPositionUseLocalSpace = false;
    public Transform targetTrackRotationTransform;
    public Transform currentRotationTransform;
    public Vector3 targetRotaitionValue;
    public bool trackRotationUseLocalSpace = false;
    /// <summary>
    /// 位置追踪时各轴的系数，大于0时按系数跟随目标，否则保持原值
    /// </summary>
    public Vector3 trackPositionFlag = Vector3.one;
    /// <summary>
    /// 角度追踪时各轴的系数，大于0时按系数跟随目标，否则保持原值
    /// </summary>
    public Vector3 trackRotationFlag = Vector3.one;

    public void Reset()
    {
        // Tracks onto this object by default; the targets must be assigned by hand.
        currentPositionTransform = transform;
        currentRotationTransform = transform;
    }

    public void Update()
    {
        TrackInfo();
    }

    [ContextMenu("TrackInfo")]
    public void TrackInfo()
    {
        if (currentPositionTransform != null && targetTrackPositionTransform != null)
        {
            if (trackPositionUseLocalSpace)
            {
                targetPositionValue = targetTrackPositionTransform.localPosition;
                tempValue = currentPositionTransform.localPosition;
                targetPositionValue = GetTargetValue(targetPositionValue, tempValue, trackPositionFlag);
                currentPositionTransform.localPosition = targetPositionValue;
            }
            else
            {
                targetPositionValue = targetTrackPositionTransform.position;
                tempValue = currentPositionTransform.position;
                targetPositionValue = GetTargetValue(targetPositionValue, tempValue, trackPositionFlag);
                currentPositionTransform.position = targetPositionValue;
            }
        }
        if (currentRotationTransform != null && targetTrackRotationTransform != null)
        {
            // Rotations pass through eulerAngles in 0..360, so a flag of 0.5 on a 350-degree
            // target gives 175, not -5.
            if (trackRotationUseLocalSpace)
            {
                targetRotaitionValue = targetTrackRotationTransform.localRotation.eulerAngles;
                tempValue = currentRotationTransform.localRotation.eulerAngles;
                targetRotaitionValue = GetTargetValue(targetRotaitionValue, tempValue, trackRotationFlag);
                currentRotationTransform.localRotation = Quaternion.Euler(targetRotaitionValue);
            }
            else
            {
                targetRotaitionValue = targetTrackRotationTransform.rotation.eulerAngles;
                tempValue = currentRotationTransform.rotation.eulerAngles;
                targetRotaitionValue = GetTargetValue(targetRotaitionValue, tempValue, trackRotationFlag);
                currentRotationTransform.rotation = Quaternion.Euler(targetRotaitionValue);
            }
        }
    }

    /// <summary>
    /// Example: target (10, 4, 2), source (1, 1, 1) and flag (1, 0, 0.5) give (10, 1, 1).
    /// </summary>
    static Vector3 GetTargetValue(Vector3 target, Vector3 source, Vector3 flag)
    {
        target.x = flag.x > 0 ? target.x * flag.x : source.x;
        target.y = flag.y > 0 ? target.y * flag.y : source.y;
        target.z = flag.z > 0 ? target.z * flag.z : source.z;
        return target;
    }
}
