/*
 * Final mission step: starting it posts the "MissionComplete" notification, and starting alone
 * does not complete it.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SuccessNode : MissionNode
{
	public override void MissionInit()
	{
		base.MissionInit();
	}

	public override void MissionStart()
	{
		base.MissionStart();
		NotificationCenter.DefaultCenter.PostNotification(this,"MissionComplete");
	}

	public override void MissionComplete()
	{
		base.MissionComplete();

		base.StartNextNodes();
	}
}
