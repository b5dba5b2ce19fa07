/*
 * Runs a mission step that shows a parking area when started, and steers the car into place with
 * two tweened moves once it first touches the area's center. When the area reports success, it
 * hands control back, switches the camera, plays a sound and starts the following nodes.
 */
using DG.Tweening;
using UnityEngine;

public class GetBodyNode : MissionNode {
    public ParkArea parkAre;

    public GameObject endPosition1;
    public GameObject endPosition2;
    /// <summary>
    /// Set on the first center hit so the automatic parking runs only once.
    /// </summary>
    private bool doonce;

    public override void MissionInit() {
        base.MissionInit();
        parkAre.gameObject.SetActive(false);
    }

    public override void MissionStart() {
        base.MissionStart();
        parkAre.gameObject.SetActive(true);
    }

    private void Update() {
        if (isActive) {
            if (parkAre.succeed) {
                MissionComplete();
                parkAre.gameObject.SetActive(false);
            }

            // Comes after the success check, so completion is still polled once the car has been
            // taken over.
            if (doonce) return;
            if (parkAre.center.hitCount > 0) {
                doonce = true;
                AutoStopCar();
            }
        }
    }

    public void AutoStopCar() {
        var car = CarParkGameRule.single.userCar.gameObject;
        CarParkGameRule.single.userCar.canControl = false;
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Kinematic mode keeps physics from fighting the tweens; MissionComplete turns it back
        // off.
        car.GetComponent<Rigidbody>().isKinematic = true;
        // Only x and z change, keeping the car's height; the 0.5-second move to endPosition2
        // starts once this move ends.
        car.transform.DOMove(new Vector3(endPosition1.transform.position.x, car.transform.position.y,
                                 endPosition1.transform.position.z),
            1.2f).OnComplete(() => {
                car.transform.DOMove(new Vector3(endPosition2.transform.position.x, car.transform.position.y,
                                         endPosition2.transform.position.z),
                    0.5f);
            });
        car.transform.DORotate(endPosition1.transform.eulerAngles, 1.2f);
    }

    public override void MissionComplete() {
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        CarParkGameRule.single.cameraList[0] = "Camera3";
        CarParkGameRule.single.nowCameraIndex = 0;
        CarParkGameRule.single.CarChangeToNormal();
        FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera3", true);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("BodyConnect");
        base.MissionComplete();
        StartNextNodes();
    }
}
