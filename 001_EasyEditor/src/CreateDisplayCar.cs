/*
 * Strips an object for display. One context-menu command records selected descendants as paths
 * relative to this object. Another removes named components from the object, then components of
 * named types from it and its descendants, then the descendants at the recorded paths. Both use
 * DestroyImmediate, so they also work in the editor outside play mode.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class CreateDisplayCar : MonoBehaviour
{
    public List<string> components = new List<string>();
    public List<string> childComponents = new List<string>();
    public List<string> deletedObjectPaths = new List<string>();

    public List<Transform> objlist = new List<Transform>();

    void Start()
    {

    }

    [ContextMenu("GetObjectPath")]
    public void GetObjectPath()
    {
        ExtensityMethod.ClearNullItem(ref objlist);
        // With no objects listed, the recorded paths stay as they are.
        if (objlist.Count == 0)
        {
            return;
        }

        var rootPath = ExtensityMethod.GetPath(transform, true);
        for (int i = 0; i < objlist.Count; i++)
        {
            // Cutting rootPath.Length + 1 characters turns the full path into one relative to this
            // object, the form transform.Find expects later; a path already recorded is not added
            // again.
            var one = ExtensityMethod.GetPath(objlist[i], true).Substring(rootPath.Length + 1);
            if (!deletedObjectPaths.Contains(one))
            {
                deletedObjectPaths.Add(one);
            }
        }
    }

    [ContextMenu("CreateDisplayObj")]
    public void CreateDisplayObj()
    {
        for (int i = 0; i < components.Count; i++)
        {
            if (!string.IsNullOrEmpty(components[i]))
            {
                var comp = this.gameObject.GetComponent(components[i]);
                if (comp != null)
                {
                    DestroyImmediate(comp);
                }
            }
        }
        for (int i = 0; i < childComponents.Count; i++)
        {
            if (!string.IsNullOrEmpty(childComponents[i]))
            {
                try
                {
                    // Type names are resolved through System.Type.GetType; the search includes
                    // this object itself and inactive descendants.
                    var comps = this.gameObject.GetComponentsInChildren(System.Type.GetType(childComponents[i]), true);
                    for (int compIndex = 0; compIndex < comps.Length; compIndex++)
                    {
                        if (comps[compIndex] != null)
                        {
                            DestroyImmediate(comps[compIndex]);
                        }
                    }

                }
                catch (System.Exception)
                {
                    // A failure for one type name is logged, and the remaining names are still
                    // processed.
                    Debug.LogError("get Compoennt Error " + childComponents[i]);
                }

            }
        }
        // Paths are removed last, after both component passes; a path whose object is already gone
        // is skipped.
        for (int i = 0; i < deletedObjectPaths.Count; i++)
        {
            var target = transform.Find(deletedObjectPaths[i]);
            if (target != null)
            {
                DestroyImmediate(target.gameObject);
            }
        }
    }


}
