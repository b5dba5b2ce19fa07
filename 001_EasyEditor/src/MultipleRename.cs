/*
 * Renames its own GameObject from context-menu commands: by appending or replacing text, by taking
 * the mesh name, or by removing a trailing integer in brackets.
 */
using UnityEngine;

public class MultipleRename : MonoBehaviour
{
    public string targetName;
    public bool addTailMark;
    public string oldName = "*";
    [ContextMenu("RenameGameObject")]
    public void RenameGameObject()
    {
        if (addTailMark)
        {
            // The suffix is appended only once; running the command again leaves a name that
            // already ends with it unchanged.
            if (!gameObject.name.EndsWith(targetName))
            {
                gameObject.name = gameObject.name + targetName;
            }
        }
        else
        {
            // A "*" anywhere in oldName replaces the whole name; otherwise each occurrence of
            // oldName is replaced.
            if (oldName.Contains("*"))
            {
                gameObject.name = targetName;
            }
            else
            {
                gameObject.name = gameObject.name.Replace(oldName, targetName);
            }
        }
    }

    [ContextMenu("RenameWithMeshName")]
    public void RenameWithMeshName()
    {
        var meshFilter = GetComponent<MeshFilter>();
        if (meshFilter != null)
        {
            var targetMesh = meshFilter.sharedMesh;
            // In play mode the name comes from meshFilter.mesh rather than sharedMesh.
            if (Application.isPlaying)
            {
                targetMesh = meshFilter.mesh;
            }
            if (targetMesh != null)
            {
                gameObject.name = targetMesh.name;
            }
        }
    }

    [ContextMenu("RenameWithTrimDuplicationTrail")]
    public void RenameWithTrimDuplicationTrail()
    {
        var oldName = gameObject.name;
        var lastIndex_RightBracket = oldName.LastIndexOf(")");
        int lastIndex_LeftBracket = -1;
        if (lastIndex_RightBracket != -1)
        {
            // The "(" is searched only before the last ")".
            lastIndex_LeftBracket = oldName.Substring(0, lastIndex_RightBracket).LastIndexOf("(");
        }

        if (lastIndex_RightBracket != -1 && lastIndex_LeftBracket != -1)
        {
            // For "Cube (3)" the brackets sit at 5 and 7, "3" parses as an int, the name is cut to
            // "Cube " and TrimEnd gives "Cube"; "Cube (a)" stays as it is.
            if (CheckDuplicationIntegerNumber(oldName.Substring(lastIndex_LeftBracket + 1, lastIndex_RightBracket - lastIndex_LeftBracket - 1)))
            {

                oldName = oldName.Substring(0, lastIndex_LeftBracket);
            }
        }
        else if (lastIndex_RightBracket != -1 && CheckDuplicationIntegerNumber(oldName.Substring(lastIndex_RightBracket + 1)))
        {
            oldName = oldName.Substring(lastIndex_RightBracket);
        }
        gameObject.name = oldName.TrimEnd();
    }

    private static bool CheckDuplicationIntegerNumber(string str)
    {
        // True when the text parses as an int.
        int num = 0;
        return int.TryParse(str, out num);
    }
}
