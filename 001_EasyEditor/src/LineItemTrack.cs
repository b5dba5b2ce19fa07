/*
 * Stretches rootItem into a line from its position to targetDot every frame. SetDirection turns
 * the chosen local axis toward the target, then SetLengthScale sets that axis's scale to the
 * distance divided by unitLength. Context-menu commands find or rename the target and capture the
 * current distance as the unit length.
 */
using UnityEngine;

public class LineItemTrack : MonoBehaviour
{
    public Transform rootItem;
    public Transform targetDot;
    public Transform UpDirection;
    public LineAxis axis = LineAxis.Z;
    public float unitLength = 1;
    public Vector3 targetScale = Vector3.one;

    public enum LineAxis
    {
        X, Y, Z
    }

    void Reset()
    {
        rootItem = transform;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        FreshLine();
    }

    [ContextMenu("AutoFindTarget")]
    public void AutoFindTarget()
    {
        // The target is looked up by the name "<object name>Target", first among rootItem's
        // children, then among its parent's children.
        targetDot = rootItem.FindChild(gameObject.name + "Target");
        if (targetDot == null && rootItem.parent != null)
        {
            targetDot = rootItem.parent.FindChild(gameObject.name + "Target");
        }
    }
    [ContextMenu("RenameTarget")]
    public void RenameTarget()
    {
        if (targetDot != null)
        {
            // Gives the target the name AutoFindTarget searches for.
            targetDot.name = gameObject.name + "Target";
        }
    }

    [ContextMenu("CaculateUnitLength")]
    public void CaculateUnitLength()
    {
        // Takes the target's distance in rootItem's local units, at the current scale, as the
        // length of one unit.
        unitLength = rootItem.InverseTransformPoint(targetDot.position).magnitude;
    }

    [ContextMenu("FreshLine")]
    public void FreshLine()
    {
        SetDirection();
        SetLengthScale();
    }

    private void SetLengthScale()
    {
        // A zero unit length becomes 1 so the division below stays defined.
        if (unitLength == 0)
        {
            unitLength = 1;
        }
        targetScale = rootItem.localScale;
        // Resetting the axis scale to 1 first makes the local-space distance independent of the
        // previous stretch. For example, a local distance of 6 with unitLength 2 gives a scale of
        // 3 on that axis, while the other two axes keep their scale.
        SetValue(ref targetScale, axis, 1);
        rootItem.localScale = targetScale;
        SetValue(ref targetScale, axis, rootItem.InverseTransformPoint(targetDot.position).magnitude / unitLength);
        rootItem.localScale = targetScale;
    }

    private void SetDirection()
    {
        if (axis == LineAxis.X)
        {
            rootItem.right = (targetDot.position - rootItem.position).normalized;
        }
        else if (axis == LineAxis.Y)
        {
            rootItem.up = (targetDot.position - rootItem.position).normalized;
        }
        else
        {
            if (UpDirection == null)
            {
                // Without UpDirection, rootItem itself is stored and its own up serves as the
                // hint.
                UpDirection = rootItem;
            }
            // For Z, LookAt points the forward axis at the target and uses the up hint to fix the
            // roll.
            rootItem.LookAt(targetDot, UpDirection.up);
        }
    }

    public float GetValue(Vector3 vector, LineAxis axis)
    {
        if (axis == LineAxis.X)
        {
            return vector.x;
        }
        else if (axis == LineAxis.Y)
        {
            return vector.y;
        }
        else if (axis == LineAxis.Z)
        {
            return vector.z;
        }
        // Reached only for a value outside X, Y and Z.
        Debug.LogError("Error Axis ");
        return 0;
    }

    public void SetValue(ref Vector3 vector, LineAxis axis, float value)
    {
        if (axis == LineAxis.X)
        {
            vector.x = value;
            return;
        }
        else if (axis == LineAxis.Y)
        {
            vector.y = value;
            return;
        }
        else if (axis == LineAxis.Z)
        {
            vector.z = value;
            return;
        }
        Debug.LogError("Error Axis ");
    }
}
