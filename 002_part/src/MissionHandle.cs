/*
 * Rebuilds a chain of mission nodes under this object and starts it. On Start, LoadNode replaces
 * the child nodes with prefabs loaded from Resources by saved name and transform. InitNodes then
 * links each node to its successors in child order and starts the first. SaveNodes does the
 * reverse of LoadNode, recording the current children into nodesSave from the editor context menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionHandle : MonoBehaviour {
    public string loadPath = string.Empty;

    public List<MissionNodeData> nodesSave;

    public MissionNode[] nodes;
    public MissionNode nowTarget;

    void Start()
    {
        LoadNode();
        InitNodes();
    }

    public void InitNodes()
    {
        nodes = GetComponentsInChildren<MissionNode>();

        for(int i = 0;i < nodes.Length; i++)
        {
            nodes[i].nextNodes.Clear();

            // Example: children Task A, Parallel B, Parallel C, Task D give A links to B and C,
            // and the loop stops before D because D follows a Parallel node; the branch below then
            // links B and C each to D.
            if(nodes[i].type == MissionNode.MissionNodeType.Task && i+1 < nodes.Length)
            {
                for(int j = i + 1;j < nodes.Length;j ++)
                {
                    if(nodes[j].type == MissionNode.MissionNodeType.Task)
                    {
                        nodes[i].nextNodes.Add(nodes[j]);
                        break;
                    }

                    if(nodes[j].type == MissionNode.MissionNodeType.Parallel)
                    {
                        nodes[i].nextNodes.Add(nodes[j]);
                        if(j + 1 >= nodes.Length)
                            break;
                        if(nodes[j + 1].type == MissionNode.MissionNodeType.Task)
                            break;
                    }
                }
            }

            if(nodes[i].type == MissionNode.MissionNodeType.Parallel && i+1 < nodes.Length)
            {
                for(int j = i + 1;j < nodes.Length;j ++)
                {
                    if(nodes[j].type == MissionNode.MissionNodeType.Task)
                    {
                        nodes[i].nextNodes.Add(nodes[j]);
                        break;
                    }
                }
            }

        }

        // Initialisation runs only after every node's links are set, and before the first child
        // node starts.
        for(int i = 0 ; i< nodes.Length;i++)
        {
            nodes[i].MissionInit();
        }


        nodes[0].MissionStart();
    }

    [ContextMenu("加载节点")]
    public void LoadNode()
    {
        // An empty save list leaves the existing children untouched.
        if (nodesSave.Count == 0)
            return;

        nodes = GetComponentsInChildren<MissionNode>();
        for(int i = 0;i < nodes.Length;i ++)
        {
            if(Application.isPlaying)
            {
                // Destroy waits for the end of the frame, so the node leaves the children now.
                nodes[i].transform.parent = null;
                Destroy(nodes[i].gameObject);
            }
            else
            {
                DestroyImmediate(nodes[i].gameObject);
            }
        }

        for(int i = 0;i < nodesSave.Count;i++)
        {
            // The prefab path is loadPath joined directly to the saved name, so loadPath must
            // carry its own trailing separator; the instance gets the saved transform and type,
            // with this handle as its owner.
            GameObject tmp = (GameObject)Instantiate(Resources.Load(loadPath + nodesSave[i].name));
            tmp.transform.position = nodesSave[i].position;
            tmp.transform.eulerAngles = nodesSave[i].angle;
            tmp.transform.localScale = nodesSave[i].scale;
            tmp.GetComponent<MissionNode>().type = nodesSave[i].type;
            tmp.transform.parent = this.transform;
            tmp.GetComponent<MissionNode>().missionHandle = this;

            tmp.name = nodesSave[i].name;
        }

        // Refreshed after the rebuild; in play mode the removed nodes were unparented, so only the
        // new instances are found.
        nodes = GetComponentsInChildren<MissionNode>();
    }

    [ContextMenu("保存节点")]
    public void SaveNodes()
    {
        nodes = GetComponentsInChildren<MissionNode>();
        nodesSave.Clear();
        for (int i = 0; i < nodes.Length; i++)
        {
            MissionNodeData tmpData = new MissionNodeData();
            // The saved name comes from nodeName, not the GameObject name, and it is the key
            // LoadNode uses to find the prefab.
            tmpData.name = nodes[i].nodeName;
            tmpData.position = nodes[i].transform.position;
            tmpData.angle = nodes[i].transform.eulerAngles;
            tmpData.scale = nodes[i].transform.localScale;
            tmpData.type = nodes[i].type;

            nodesSave.Add(tmpData);
        }
    }
    
}
