/*
 * Moves centerTransform to the centre of the box spanned by the world positions of itemList, once
 * at Start and then every frame while autoTrack is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransformCenterPositionTrack : MonoBehaviour {
    private delegate float compareFunction(float a, float b);
    public Transform centerTransform;
    public List<Transform> itemList = new List<Transform>();
    public Vector3 position;
    public bool autoTrack = true;

	public void Reset () {
        centerTransform = transform;
	}

	private void Start () {
        if (autoTrack)
        {
            TrackCenterPosition();
        }
	}

	private void Update () {
        if (autoTrack)
        {
            TrackCenterPosition();
        }
	}
    
    [ContextMenu("TrackCenterPosition")]
    public void TrackCenterPosition()
    {
        // An empty list leaves centerTransform where it is.
        if (itemList.Count > 0)
        {
            // The bounds start at the extremes, so the first item sets both of them.
            Vector3 min = Vector3.one * float.MaxValue;
            Vector3 max = -Vector3.one*float.MaxValue;
            for (int i = 0; i < itemList.Count; i++)
            {
                min = ClampPosition(min, itemList[i].transform.position, Mathf.Min);
                max = ClampPosition(max, itemList[i].transform.position, Mathf.Max);
            }
            // This is the box centre, not the average: items at (0,0,0), (4,2,0) and (2,6,0) give
            // min (0,0,0), max (4,6,0) and centre (2,3,0).
            position = (min + max) / 2f;
            centerTransform.position = position;
        }
    }

    Vector3 ClampPosition(Vector3 current, Vector3 position, compareFunction compare)
    {
        current.x = compare(current.x, position.x);
        current.y = compare(current.y, position.y);
        current.z = compare(current.z, position.z);
        return current;
    }
}
