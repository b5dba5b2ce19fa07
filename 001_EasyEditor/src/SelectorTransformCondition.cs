/*
 * Editor context-menu filters keep only the targetSelector.results entries whose local position,
 * local Euler rotation or local scale on one axis passes CompareFloat against targetValue. All
 * other entries are removed in place. flag picks the test: 0 is equal, 1 is greater and -1 is
 * less. Each axis method runs on its own, and a filter narrows whatever the earlier ones left.
 * Start and Update are empty.
 */
using UnityEngine;

public class SelectorTransformCondition : SelectorCondition {

    public float targetValue = 0.0f;
    /// <summary>
    /// Any flag other than 0, 1 or -1 makes CompareFloat return false, so the chosen filter removes
    /// every entry.
    /// </summary>
    public int flag = 0;

    void Start () {
	
	}
	
	void Update () {
	
	}


    [ContextMenu("CullTranformLocalPositionX")]
    public void CullTranformLocalPositionX()
    {
        // Example: with targetValue 0 and flag 1, entries whose localPosition.x is above 0 stay,
        // and an entry at exactly 0 is removed.
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // The value is read from the transform of the object holding each result component.
            if (CompareFloat(targetSelector.results[i].transform.localPosition.x, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalPositionY")]
    public void CullTranformLocalPositionY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (CompareFloat(targetSelector.results[i].transform.localPosition.y, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalPositionZ")]
    public void CullTranformLocalPositionZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (CompareFloat(targetSelector.results[i].transform.localPosition.z, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalRotationX")]
    public void CullTranformLocalRotationX()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Reads local rotation Euler angles in the range 0 to 360, so a tilt of -10 degrees
            // reads as 350 and fails a test such as "less than 0".
            if (CompareFloat(targetSelector.results[i].transform.localEulerAngles.x, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalRotationY")]
    public void CullTranformLocalRotationY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Y angles also lie between 0 and 360. A yaw of -90 reads as 270, so flag -1 with
            // targetValue 0 removes every entry.
            if (CompareFloat(targetSelector.results[i].transform.localEulerAngles.y, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalRotationZ")]
    public void CullTranformLocalRotationZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // A roll of 370 set in the inspector reads back as about 10, so tests should use the 0
            // to 360 range.
            if (CompareFloat(targetSelector.results[i].transform.localEulerAngles.z, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalScaleX")]
    public void CullTranformLocalScaleX()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Negative scale stays negative. Flag -1 with targetValue 0 keeps only entries
            // mirrored on X.
            if (CompareFloat(targetSelector.results[i].transform.localScale.x, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalScaleY")]
    public void CullTranformLocalScaleY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (CompareFloat(targetSelector.results[i].transform.localScale.y, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    [ContextMenu("CullTranformLocalScaleZ")]
    public void CullTranformLocalScaleZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (CompareFloat(targetSelector.results[i].transform.localScale.z, targetValue, flag) == false)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Returns whether a is equal to, greater than or less than b, as flag demands. The comparison
    /// is strict, so a equal to b fails both 1 and -1.
    /// </summary>
    public bool CompareFloat(float a, float b, int flag)
    {
        bool compareResult = false;
        if(flag == 0)
        {
            // This is an exact float match. A scale of 1.0000001 does not equal a targetValue of
            // 1, so computed transform values often fail flag 0.
            if(a == b)
            {
                compareResult = true;
            }
        }
        else if(flag == 1)
        {
            if(a > b)
            {
                compareResult = true;
            }
        }
        else if(flag == -1)
        {
            if(a < b)
            {
                compareResult = true;
            }
        }

        return compareResult;
    }

}
