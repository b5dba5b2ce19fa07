/*
 * Collects components by type name under a set of root transforms into a shared results list,
 * which the selector condition components then cull in place. SearchType rebuilds that list from
 * roots. Static helpers build asset search filter strings from types or from the AssetType enum.
 * Other static helpers work on transforms: bounds tracking, hierarchy checks, renaming by child
 * count and picking a first or last child.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;
using System.Linq;
using System;

public class GameObjectSelector : MonoBehaviour
{
    /// <summary>
    /// Names are what matter here: GetFilterStr writes them after "t:", and the type-based helpers
    /// match short type names against them with Enum.IsDefined.
    /// </summary>
    public enum AssetType : int
    {
        Scene=0,
        Model,
        Prefab,
        Script,
        AudioMixer,
        AudioClip,    
        Mesh,
        Material,
        Shader,
        Texture,
        Sprite,
        Font,
        GUISkin,
        AnimationClip,
        RuntimeAnimatorController,
        PhysicMaterial,
    }
    public string targetTypeName = "Transform";
    public List<Component> results = new List<Component>();
    public bool includeInactive = true;
    public List<Transform> roots = new List<Transform>();
    /// <summary>
    /// Runs when the component is added or reset in the editor and adds this object's own transform
    /// to roots, so a fresh selector searches its own hierarchy.
    /// </summary>
    public void Reset()
    {
        roots.Add(transform);
    }
    [ContextMenu("SearchType")]
    public void SearchType()
    {
        if (roots == null) return;
        // The list is cleared first, so each search replaces the earlier results rather than
        // adding to them.
        results.Clear();
        for (int i = 0; i < roots.Count; i++)
        {
            // Each root adds its own matches, so roots that overlap in the hierarchy can add the
            // same component twice.
            results.AddRange(roots[i].gameObject.GetComponentsInChildren(targetTypeName, includeInactive));
        }
    }
    public static string GetFilterStr<T>() where T :UnityEngine.Object
    {
        System.Type targetType = typeof(T);
        return GetFilterStr(targetType);
    }
    public static string GetFilterStr(AssetType targetType)
    {
        return "t:" + targetType.ToString();
    }
    /// <summary>
    /// Turns a type into a filter token such as "t:Mesh ", mapping MonoBehaviour and MonoScript to
    /// Script and GameObject to Prefab.
    /// </summary>
    public static string GetFilterStr(System.Type targetType)
    {
        string target = targetType.ToString();
        // Drops everything up to the first dot, so "UnityEngine.Mesh" becomes "Mesh"; with no dot,
        // IndexOf gives -1 and the whole name is kept.
        target = target.Substring(target.IndexOf(".")+1);
        string result = string.Empty;
        string filterStr="t:";
        if (System.Enum.IsDefined(typeof(AssetType), target))
        {
            result = filterStr+ target;
           
        }
        else if (target == "MonoBehaviour" ||target == "MonoScript")
        {
            result = filterStr+AssetType.Script.ToString();
        }
        else if(target == "GameObject")
        {
            result = filterStr + AssetType.Prefab.ToString();
        }
        else
        {
            result = filterStr + target;
        }
        // The trailing space lets callers join several tokens into one filter string.
        return result + " ";

    }

    public static bool IsSubAssetType(AssetType assetType)
    {
        if (assetType == AssetType.Mesh) return true;
        if (assetType == AssetType.Sprite) return true;
        if (assetType == AssetType.AnimationClip) return true;
        return false;
    }
    /// <summary>
    /// Returns true only when the short type name is a defined AssetType value and that value is
    /// Mesh, Sprite or AnimationClip; any other type gives false.
    /// </summary>
    public static bool IsSubAssetType<T>()
    {
        string target = typeof(T).ToString();
        target = target.Substring(target.IndexOf(".") + 1);
        if (!System.Enum.IsDefined(typeof(AssetType), target))
        {           
            return false;
        }
        try
        {
            AssetType checkAssetType = (AssetType)System.Enum.Parse(typeof(AssetType), target);
            return IsSubAssetType(checkAssetType);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return false;
    }

    /// <summary>
    /// Call these once per point, feeding the last result back in, to grow a running bounding box;
    /// each axis is handled on its own.
    /// </summary>
    public static Vector3 CheckMinPosiiton(Vector3 current, Vector3 min)
    {
        min.x = Mathf.Min(current.x, min.x);
        min.y = Mathf.Min(current.y, min.y);
        min.z = Mathf.Min(current.z, min.z);
        return min;
    }

    public static Vector3 CheckMaxPosiiton(Vector3 current, Vector3 max)
    {
        max.x = Mathf.Max(current.x, max.x);
        max.y = Mathf.Max(current.y, max.y);
        max.z = Mathf.Max(current.z, max.z);
        return max;
    }

    /// <summary>
    /// Climbs from currentRoot through its parents until it reaches one that targetChild lies
    /// under; it returns null if no ancestor does, and returns currentRoot unchanged if either
    /// argument is null.
    /// </summary>
    public static Transform GetRootParent(Transform currentRoot, Transform targetChild)
    {
        while (targetChild != null && currentRoot!=null && targetChild.IsChildOf(currentRoot) == false)
        {
            currentRoot = currentRoot.parent;
        }
        return currentRoot;
    }
    /// <summary>
    /// Walks up from targetTransform, checking itself and then each parent against the list, and
    /// returns true at the first hit.
    /// </summary>
    public static bool IsParentContain(List<Transform> list, Transform targetTransform)
    {
        bool result = false;
        if (targetTransform != null)
        {
            if (list.Contains(targetTransform))result = true;
            if(!result)result = IsParentContain(list, targetTransform.parent);
        }  
   
        return result;

    }

    /// <summary>
    /// Sets a ":count" suffix from the child count, replacing any existing one; for example,
    /// "Root:3" with 12 children becomes "Root:12", and "Root" with 5 children becomes "Root:5".
    /// </summary>
    public static void RenameWithChildCount(GameObject targetGameObject)
    {
        string name = targetGameObject.name;
        int start = indexOfCountId(name);    
        int length = targetGameObject.transform.childCount.ToString().Length;
        if (start != -1)
        {
            name = name.Substring(0, start) + ":" + targetGameObject.transform.childCount.ToString("D" + length);
        }
        else
        {
            name = name + ":" + targetGameObject.transform.childCount.ToString("D" + length);
        }

        targetGameObject.name = name;

    }

    /// <summary>
    /// Scans from the end but keeps overwriting result, so it returns the leftmost ':' whose
    /// remaining text parses as an int: "a:1:2" gives 3, because "1:2" does not parse, and "a:12"
    /// gives 1.
    /// </summary>
    public static int indexOfCountId(string str)
    {
        int result = -1;      
        int parsedCount;
        for (int i = str.Length - 1; i >= 0; i--)
        {
            if (str[i] == ':' && i + 1 < str.Length && int.TryParse(str.Substring(i + 1), out  parsedCount))
            {
                result = i;          
            }
        }
        return result;
    }

    /// <summary>
    /// An even index gives the first child and an odd index gives the last; -1 % 2 is -1, so
    /// negative odd values also give the last child.
    /// </summary>
    public static GameObject FirstOrLastChildren(Transform root,int index)
    {
        if (root.childCount < 1)return null;
        if (index % 2 == 0)
        {
            return root.GetChild(0).gameObject;
        }
        else
        {
            return root.GetChild(root.childCount - 1).gameObject;
        }
    }

    public static void SetParent(Transform current, Transform   targetParent)
    {
        current.SetParent(targetParent);
    }

}
