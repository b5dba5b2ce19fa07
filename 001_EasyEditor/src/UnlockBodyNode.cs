/*
 * Mission step for dropping off the body connected to the PartyBus. Like parking, it opens an area
 * and auto-parks the car at endPosition when the car first reaches the centre. On success it
 * detaches the body from its joint, fixes the body in place, restores driving and switches the
 * camera back.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

/// <summary>
/// 卸车身节点
/// </summary>
public class UnlockBodyNode : MissionNode
{
    public ParkArea parckAre; //停车区域
    public GameObject endPosition; //卸车的时候固定放置的位置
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

    void Update()
    {
        if (isActive)
        {
            if (parckAre.succeed)
            {
                // MissionComplete runs first and hides the area, but parckAre and its centre are
                // still read afterwards to reach the bus through the parked object's root.
                MissionComplete();
                GameObject target =parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
                target.GetComponent<CharacterJoint>().connectedBody = null;
                // Clearing connectedBody frees the body from the joint, and kinematic leaves it
                // where it stands.
                target.GetComponent<Rigidbody>().isKinematic = true;
            }
            if (doonce) return;
            if (parckAre.center.hitCount > 0)
            {
                doonce = true;
                AutoStopCar();
            }
        }
    }
    //自动停车
    public void AutoStopCar()
    {
        GameObject target = CarParkGameRule.single.userCar.gameObject;
        CarParkGameRule.single.userCar.canControl = false;
        target.GetComponent<Rigidbody>().velocity = Vector3.zero;
        target.GetComponent<Rigidbody>().isKinematic = true;
        target.transform.DOMove(new Vector3(endPosition.transform.position.x, target.transform.position.y, endPosition.transform.position.z), 1.5f);
        target.transform.DORotate(endPosition.transform.eulerAngles, 1.5f);
    }

    public override void MissionComplete()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("BodyConnect");
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // Slot 0 of cameraList and the current index are set to Camera1 before the camera switches
        // below.
        FindObjectOfType<CarParkGameRule>().cameraList[0]="Camera1";
        FindObjectOfType<CarParkGameRule>().nowCameraIndex=0;
        CarParkGameRule.single.CarChangeToNormal();
        FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera1",true);
        FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("CarBack",true);
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
        base.StartNextNodes();
    }
}
