/*
 * Pass-through mission step: it completes as soon as it starts and starts the nodes after it.
 */
using UnityEngine;

/// <summary>
/// 不需要用到的节点
/// </summary>
public class NoUseNode : MissionNode
{
	public override void MissionInit()
	{
		base.MissionInit();
	}

	public override void MissionStart()
	{
		base.MissionStart();
		MissionComplete();
	}

	public override void MissionComplete()
	{
		base.MissionComplete();
		base.StartNextNodes();
	}
}
