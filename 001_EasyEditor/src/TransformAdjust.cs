/*
 * Applies adjustValue to this transform's position, Euler rotation or scale, by adding,
 * multiplying per axis, dividing per axis or replacing the value. CurrentValue routes every read
 * and write to the chosen property in local or world space. Adjust keeps the value from before its
 * change in oldValue. UndoLastAdjust swaps the current and old values, so a second call redoes the
 * adjustment, and only one step is kept.
 */
using UnityEngine;


public class TransformAdjust : MonoBehaviour {
    /// <summary>
    /// 可选，位置或者是转角方向
    /// </summary>
    public TransformProperties targetProperties = TransformProperties.Position;
    /// <summary>
    /// 可选，相加还是相乘
    /// </summary>
    public TransformAdjustCalculation targetCaculation = TransformAdjustCalculation.Addition;
    /// <summary>
    /// 目标归正的增量
    /// </summary>
    public Vector3 adjustValue;
    /// <summary>
    /// 目标的姿态空间
    /// </summary>
    public TransformAdjustSpace targetSpace = TransformAdjustSpace.Self;


    /// <summary>
    /// This field is private, so Unity does not save it; undo covers only adjusts made since the
    /// component was loaded.
    /// </summary>
    private Vector3 oldValue = Vector3.zero;
    
	void Start () {
	
	}
	
	void Update () {
	
	}

    [ContextMenu("Adjust")]
    public void Adjust()
    {

        // oldValue is overwritten even when targetCaculation matches no branch and the transform
        // is left unchanged.
        oldValue = CurrentValue;
        Vector3 newValue;
        if (targetCaculation == TransformAdjustCalculation.Addition)
        {
            newValue = adjustValue + oldValue;
            CurrentValue = newValue;
        }
        else if (targetCaculation == TransformAdjustCalculation.multiply)
        {
            // Per-axis product: (2, 3, 4) times (0.5, 1, 2) gives (1, 3, 8).
            newValue.x = oldValue.x * adjustValue.x;
            newValue.y = oldValue.y * adjustValue.y;
            newValue.z = oldValue.z * adjustValue.z;
            CurrentValue = newValue;
        }

        else if (targetCaculation == TransformAdjustCalculation.Divide)
        {
            newValue = oldValue;
            // An axis whose divisor is zero, or within float.Epsilon of zero, keeps its value:
            // (10, 10, 10) over (2, 0, 5) gives (5, 10, 2).
            if (Mathf.Abs(adjustValue.x) > float.Epsilon)
            {
                newValue.x = oldValue.x / adjustValue.x;
            }
            if (Mathf.Abs(adjustValue.y) > float.Epsilon)
            {
                newValue.y = oldValue.y / adjustValue.y;
            }
            if (Mathf.Abs(adjustValue.z) > float.Epsilon)
            {
                newValue.z = oldValue.z / adjustValue.z;
            }
            CurrentValue = newValue;
        }
        else if (targetCaculation == TransformAdjustCalculation.SetValue)
        {
            newValue = adjustValue;
            CurrentValue = newValue;
        }
    }

    [ContextMenu("UndoLastAdjust")]
    public void UndoLastAdjust()
    {
        // Writes through the current targetProperties and targetSpace, so changing them after
        // Adjust sends oldValue to a different property.
        Vector3 swapValue = CurrentValue;
        CurrentValue = oldValue;
        oldValue = swapValue;
    }

    public Vector3 CurrentValue
    {
        set
        {
            if (targetProperties == TransformProperties.Position)
            {
                // Self and Local are treated alike; any other space uses world values.
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    transform.localPosition = value;
                }
                else
                {
                    transform.position = value;
                }
            }
            else if (targetProperties == TransformProperties.Rotaition)
            {
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    transform.localRotation = Quaternion.Euler(value);
                }
                else
                {
                    transform.rotation = Quaternion.Euler(value);
                }
            }
            else
            {
                // Scale is read and written as localScale whatever the space.
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    transform.localScale = value;
                }
                else
                {
                    transform.localScale = value;
                }
            }
        }
        get
        {
            if (targetProperties == TransformProperties.Position)
            {
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    return transform.localPosition;
                }
                else
                {
                    return transform.position;
                }
            }
            else if (targetProperties == TransformProperties.Rotaition)
            {
                // Rotation comes back as eulerAngles in 0..360, so adding 20 to 350 gives 370,
                // which Quaternion.Euler treats as 10.
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    return transform.localRotation.eulerAngles;
                }
                else
                {
                    return transform.rotation.eulerAngles;
                }
            }
            else
            {
                if (targetSpace == TransformAdjustSpace.Self || targetSpace == TransformAdjustSpace.Local)
                {
                    return transform.localScale;
                }
                else
                {
                    return transform.localScale;
                }
            }
        }
    }
}
