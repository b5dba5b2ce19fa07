/*
 * Mission step that shows a marker while running and completes, hiding it and starting the next
 * nodes, when ParkCube enters its trigger while isActive is set.
 */
using UnityEngine;

public class GuidePointNode : MissionNode
{
	public GameObject view;
	public override void MissionInit()
	{
		base.MissionInit();
		view.SetActive(false);
	}

	public override void MissionStart()
	{
		base.MissionStart();
		view.SetActive(true);
	}

	public override void MissionComplete()
	{
		view.SetActive(false);
		base.MissionComplete();
		base.StartNextNodes();
	}

	void OnTriggerEnter(Collider other){
		if(isActive&&other.gameObject.name=="ParkCube"){
			MissionComplete();
		}
	}
}
