/*
 * Mission step that opens a parking area. When the car first reaches the area's centre, the step
 * takes over and glides the car into endPosition. When the area reports success, it hands control
 * and physics back and starts the next nodes.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 车子停靠节点
/// </summary>
public class ParkCarNode : MissionNode
{
    public ParkArea parckAre;
    public GameObject endPosition;
    private bool doonce;
	public override void MissionInit()
	{
		base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }

    public override void MissionStart()
	{
		base.MissionStart();
        parckAre.gameObject.SetActive(true);
    }

    void Update(){
        if(isActive){
            if(parckAre.succeed){
                MissionComplete();
            }
            // doonce is never cleared, so the automatic stop runs at most once per node.
            if(doonce) return;
            if(parckAre.center.hitCount>0){
                doonce=true;
                AutoStopCar();
            }
        }
    }
    //自动停车
    public void  AutoStopCar(){
        GameObject target = CarParkGameRule.single.userCar.gameObject;
        CarParkGameRule.single.userCar.canControl = false;
        target.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Kinematic keeps physics from fighting the 1.5 s tweens; the car keeps its own height and
        // moves only in x and z.
        target.GetComponent<Rigidbody>().isKinematic = true;
        target.transform.DOMove(new Vector3(endPosition.transform.position.x,target.transform.position.y,endPosition.transform.position.z),1.5f);
        target.transform.DORotate(endPosition.transform.eulerAngles,1.5f);
    }

	public override void MissionComplete()
	{
		
        parckAre.gameObject.SetActive(false);      
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        base.MissionComplete();
        base.StartNextNodes();
    }
}
