/*
 * Keeps one static list of transforms, shared by all instances and scenes, that
 * HideAllConflictObjects hides by setting their scale to zero. Each component adds its own listed
 * transforms whenever it is enabled, and destroyed entries are removed before each hide.
 */
using UnityEngine;
using System.Collections.Generic;

public class InterstitialAdConflictObjects : MonoBehaviour {

    /// <summary>
    /// Entries are added on every enable and are only removed once destroyed, so a transform can be
    /// listed more than once; the zero-scale check skips repeats.
    /// </summary>
    private static List<Transform> allConflictObjects = new List<Transform>();
    public List<Transform> conflictObjects = new List<Transform>();

    void OnEnable()
    {
        AddConflictObjectToStaticList(this);
    }

    /// <summary>
    /// Unity calls Reset when the component is added in the editor, so the list starts with this
    /// object's own transform.
    /// </summary>
    public void  Reset()
    {
        conflictObjects.Add(this.transform);
    }

    // Use this for initialization
	void Start () {
	
	}

    private void AddConflictObjectToStaticList(InterstitialAdConflictObjects conflict)
    {
        allConflictObjects.AddRange(conflict.conflictObjects);
    }

    public static void HideAllConflictObjects()
    {
        ClearNullElement(ref allConflictObjects);
        Debug.Log(typeof(InterstitialAdConflictObjects) + "InterstitialAdConflictObjects --> HideAllConflictObjects : Count  " + allConflictObjects.Count + " --> Time : " + Time.time);
        for (int i = 0; i < allConflictObjects.Count; i++)
        {
            if (allConflictObjects[i] != null && allConflictObjects[i].localScale != Vector3.zero)
            {
                allConflictObjects[i].localScale = Vector3.zero;
                continue;
            }
        }
    }

    private static void ClearNullElement(ref List<Transform> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                list.RemoveAt(i);
                i--;
                continue;
            }
        }
    }

}
