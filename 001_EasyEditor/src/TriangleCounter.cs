/*
 * Counts the triangles in the meshes of the MeshFilters and SkinnedMeshRenderers on this
 * GameObject, and also on its children when includeChildrend is set. It writes the total into the
 * object's name after a colon. The components it finds stay in filterList and skinMesh for
 * inspection.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class TriangleCounter : MonoBehaviour {
    public bool includeChildrend = false;
    public bool includeInactive = false;
    public List<MeshFilter> filterList = new List<MeshFilter>();
    public List<SkinnedMeshRenderer> skinMesh = new List<SkinnedMeshRenderer>();
    [ContextMenu("CountTriangle")]
    public void CountTriangle()
    {
        filterList.Clear();
        skinMesh.Clear();
        if (includeChildrend)
        {
            // GetComponentsInChildren also returns components on this object, and includeInactive
            // adds those on inactive children.
            filterList.AddRange(gameObject.GetComponentsInChildren<MeshFilter>(includeInactive));
        }
        else
        {
            MeshFilter temp = gameObject.GetComponent<MeshFilter>();
            if (temp != null)
            {
                filterList.Add(temp);
            }
        }
        int triangleCount = 0;
        for (int i = 0; i < filterList.Count; i++)
        {
            if (filterList[i].sharedMesh != null)
            {
               // Each triangle uses three indices, so a cube mesh with 36 indices counts as 12;
               // components without a shared mesh add nothing.
               triangleCount += filterList[i].sharedMesh.triangles.Length/3;
            }
        }
        if (includeChildrend)
        {
            skinMesh.AddRange(gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive));
        }
        else
        {
            SkinnedMeshRenderer temp= gameObject.GetComponent<SkinnedMeshRenderer>();
            if (temp != null)
            {
                skinMesh.Add(temp);
            }
        }
        for (int i = 0; i < skinMesh.Count; i++)
        {
            if (skinMesh[i].sharedMesh != null)
            {
                triangleCount += skinMesh[i].sharedMesh.triangles.Length / 3;
            }
        }
        RenameWithCountNumber(triangleCount);
    }

    public void RenameWithCountNumber(int triangleCount)
    {
        // Cuts the name at its first colon so that a rerun replaces the old count: "Rock:120"
        // becomes "Rock:96". Any other text after a colon is lost as well.
        int indexOfColon = gameObject.name.IndexOf(":");
        if (indexOfColon != -1)
        {
            gameObject.name = gameObject.name.Substring(0, indexOfColon);
        }
        gameObject.name = gameObject.name + ":" + triangleCount;
    }
}
