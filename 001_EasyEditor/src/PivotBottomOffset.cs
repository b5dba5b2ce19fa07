/*
 * Measures the lowest vertex height of the object's mesh and shifts the object vertically by
 * amounts derived from it. Every move goes through a TransformAdjust component set to world space,
 * position and addition.
 */
using UnityEngine;

public class PivotBottomOffset : MonoBehaviour
{
    public float offset;
    public float lowest;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    [ContextMenu("CaculateOffset")]
    public void CaculateOffset()
    {
        MeshFilter filter = gameObject.GetComponent<MeshFilter>();
        var mesh = filter.sharedMesh;
        var vertexs = new System.Collections.Generic.List<Vector3>();
        vertexs.AddRange(mesh.vertices);
        int count = vertexs.Count;
        // Starts at float.MaxValue so any vertex lowers it; with no vertices it stays there.
        // Heights are in mesh space, without the transform's scale or rotation.
        lowest = float.MaxValue;
        for (int i = 0; i < count; i++)
        {
            if (vertexs[i].y < lowest)
            {
                lowest = vertexs[i].y;
            }
        }
        offset = gameObject.transform.position.y - lowest;
    }

    [ContextMenu("MoveOffset")]
    public void MoveOffset()
    {
        MoveTargetOffset(offset);
    }
    [ContextMenu("MoveLower")]
    public void MoveLower()
    {
        MoveTargetOffset(lowest);
    }

    [ContextMenu("SetGroudPosition")]
    public void SetGroudPosition()
    {
        // E.g. at world y 2 with lowest -0.5, this passes -1.5.
        MoveTargetOffset(-transform.position.y - lowest);
    }

    public void MoveTargetOffset(float targetOffset)
    {
        TransformAdjust ta = gameObject.GetComponent<TransformAdjust>();
        if (ta == null)
        {
            // The component is added when missing and reused otherwise.
            ta = gameObject.AddComponent<TransformAdjust>();
        }
        ta.targetSpace = TransformAdjustSpace.World;
        ta.targetProperties = TransformProperties.Position;
        ta.targetCaculation = TransformAdjustCalculation.Addition;
        ta.adjustValue = Vector3.up * targetOffset;
        ta.Adjust();
    }
}
