using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One step of a level's mission chain. MissionHandle links the nodes in child order, calls
/// MissionInit on all of them and MissionStart on the first; a finished node starts nextNodes.
/// </summary>
public class MissionNode : MonoBehaviour
{
	// Task: one step after another. Parallel: started together after a Task, any of them starts
	// the following Task. None: left out of the chain.
	public enum MissionNodeType { Task, Parallel, None }

	public string nodeName;
	public MissionNodeType type;
	public bool isActive;
	public MissionHandle missionHandle;
	public List<MissionNode> nextNodes = new List<MissionNode>();
	bool started;

	public virtual void MissionInit()
	{
		isActive = false;
		started = false;
	}

	/// <summary>
	/// Marks the node running and makes it the handle's nowTarget, which the mission arrow points at.
	/// </summary>
	public virtual void MissionStart()
	{
		isActive = true;
		name = nodeName + "--Running...";
		if (missionHandle == null)
			missionHandle = GetComponentInParent<MissionHandle>();
		missionHandle.nowTarget = this;
	}

	/// <summary>
	/// Ends the node; the arrow moves to another running node, or to none.
	/// </summary>
	public virtual void MissionComplete()
	{
		isActive = false;
		name = nodeName;
		if (missionHandle != null && missionHandle.nowTarget == this)
			missionHandle.nowTarget = System.Array.Find(missionHandle.nodes, n => n != null && n.isActive);
	}

	/// <summary>
	/// Starts each next node once: a Task after Parallel nodes starts with the first of them done.
	/// </summary>
	public void StartNextNodes()
	{
		for (int i = 0; i < nextNodes.Count; i++)
		{
			if (nextNodes[i].started)
				continue;
			nextNodes[i].started = true;
			nextNodes[i].MissionStart();
		}
	}
}
