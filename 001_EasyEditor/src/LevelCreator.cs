/*
 * An editor context-menu action randomises a level layout. It removes number random entries from
 * missionlist, puts startpoint at one of the entries that remain, removes one random entry from
 * finallist, and then destroys every object still in either list.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class LevelCreator : MonoBehaviour
{

    public List<GameObject> missionlist;
    public List<GameObject> finallist;
    public Transform startpoint;
    public int number= 4;
    void Start()
    {
    }

    void Update()
    {

    }

    [ContextMenu("CreatLevel")]
    void CreartLevel()
    {
        for (int i = 0; i < number; i++)
        {


            // An entry removed here stays in the scene, because only what is left in the list is
            // destroyed below. For example, with 6 missions and number 4, four objects survive and
            // two are destroyed. missionlist needs more than number entries, or RemoveAt fails on
            // an empty list.
            missionlist.RemoveAt(UnityEngine.Random.Range(0, missionlist.Count));
        }

        int index = UnityEngine.Random.Range(0, missionlist.Count);
        startpoint.position = missionlist[index].transform.position;
        startpoint.rotation = missionlist[index].transform.rotation;

        finallist.RemoveAt(UnityEngine.Random.Range(0, finallist.Count));

        // Translate uses startpoint's own axes by default, so this lifts it 2.5 units along its
        // local up.
        startpoint.Translate(0, 2.5f, 0);



        // DestroyImmediate is used because this runs from the context menu in the editor.
        foreach (var item in missionlist)
        {
            UnityEngine.Object.DestroyImmediate(item);
        }
        foreach (var item in finallist)
        {
            UnityEngine.Object.DestroyImmediate(item);
        }

    }





}
