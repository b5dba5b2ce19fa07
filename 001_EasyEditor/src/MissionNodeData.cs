using UnityEngine;
using System;

/// <summary>
/// A saved mission node: MissionHandle.SaveNodes writes it, LoadNode rebuilds the node from
/// Resources (loadPath + name) with this pose and type.
/// </summary>
[Serializable]
public class MissionNodeData
{
	public string name;
	public Vector3 position;
	public Vector3 angle;
	public Vector3 scale = Vector3.one;
	public MissionNode.MissionNodeType type;
}
