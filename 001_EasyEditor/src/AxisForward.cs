/*
 * Every frame this object turns to look at targetTransform. The up vector comes from upTransform
 * or from this object's own up, and rotationAdjust adds a local Euler offset. targetRotaitonOption
 * can copy the result onto the target, flipped for InverseRotation. itemRotaitonOption can then
 * restore the object's earlier rotation (None), keep the look rotation (SameRotation) or flip it.
 * Editor helpers find or rename a child or sibling named after this object plus "Target".
 */
using UnityEngine;

public class AxisForward : MonoBehaviour {
    public Transform targetTransform;
    public TargetRotaitonOption itemRotaitonOption = TargetRotaitonOption.SameRotation;
    public TargetRotaitonOption targetRotaitonOption = TargetRotaitonOption.None;

    public Transform upTransform;

    public Vector3 rotationAdjust = Vector3.zero;

    public Vector3 targetUpDirection {
        get {
            // The up vector is read before LookAt runs, so without upTransform it is this object's
            // up from the previous rotation.
            return upTransform != null ? upTransform.up : myTransform.up;
        }
    }

    /// <summary>
    /// Saved only when itemRotaitonOption is None. The look rotation is then used just to align the
    /// target, and this object returns to its saved rotation.
    /// </summary>
    Quaternion oldItemRotation;

    Transform _myTransform = null;
    Transform myTransform {
        get {
            if(_myTransform == null) {
                _myTransform = transform;
            }
            return _myTransform;
        }
    }


    public enum TargetRotaitonOption
    {
        InverseRotation = -1,
        None = 0,
        SameRotation  = 1,
    }
    void Update () {
        LookForwardWithAxis();

    }

    public void Reset()
    {
        AutoFindTarget();
    }
    [ContextMenu("AutoFindTarget")]
    public void AutoFindTarget()
    {
        // First searches this object's children by name. If none matches, it searches the parent's
        // children, which are this object's siblings.
        targetTransform = myTransform.FindChild(gameObject.name + "Target");
        if(targetTransform == null && myTransform.parent != null)
        {
            targetTransform = myTransform.parent.FindChild(gameObject.name + "Target");
        }
    }

    [ContextMenu("RenameTarget")]
    public void RenameTarget()
    {
        if (targetTransform != null)
        {
            targetTransform.name = gameObject.name + "Target";
        }
    }

    [ContextMenu("LookForwardWithAxis")]
    public void LookForwardWithAxis()
    {
        if(targetTransform == null)
        {
            return;
        }
        if(itemRotaitonOption == TargetRotaitonOption.None)
        {
            oldItemRotation = myTransform.rotation;
        }

        myTransform.LookAt(targetTransform, targetUpDirection);
        if(rotationAdjust != Vector3.zero)
        {
            myTransform.Rotate(rotationAdjust, Space.Self);
        }


        // Any option other than None copies this object's rotation, including rotationAdjust, onto
        // the target.
        if(targetRotaitonOption != TargetRotaitonOption.None)
        {
            targetTransform.rotation = myTransform.rotation;
        }

        if (targetRotaitonOption == TargetRotaitonOption.InverseRotation)
        {
            targetTransform.Rotate(Vector3.up * 180.0f, Space.Self);
        }

        if (itemRotaitonOption == TargetRotaitonOption.None)
        {
            myTransform.rotation = oldItemRotation;
        }
        else if(itemRotaitonOption == TargetRotaitonOption.InverseRotation)
        {
            // When both options are InverseRotation, the target already holds the flipped
            // rotation. Copying it back gives the same result as rotating 180 degrees again.
            if(targetRotaitonOption == TargetRotaitonOption.InverseRotation)
            {
                myTransform.rotation = targetTransform.rotation;
            }
            else
            {
                myTransform.Rotate(Vector3.up * 180.0f, Space.Self);
            }
        }
    }
}
