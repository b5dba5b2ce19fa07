/*
 * Mission step that, 0.1 s after starting, moves the player's car to this node's position and
 * rotation, then completes and starts the next nodes; view is only hidden at init.
 */
using UnityEngine;
using DG.Tweening;

public class SetCarPositionNode : MissionNode
{

	public GameObject view;

	public override void MissionInit()
	{
		view.SetActive(false);
		base.MissionInit();
	}

	public override void MissionStart()
	{
		base.MissionStart();
		Invoke("SetCarPosition",0.1f);
	}

	void SetCarPosition(){
		Transform target = FindObjectOfType<CarParkGameRule>().userCar.transform;
        target.position = transform.position;
        target.eulerAngles = transform.eulerAngles;
        MissionComplete();
	}
	public override void MissionComplete()
	{
		base.MissionComplete();
		base.StartNextNodes();
	}
}
