/*
 * Switches a SmoothFollow camera to the setup named by cameraName when the target moves backward,
 * and back to the previous setup when it moves forward. The camera's change event keeps lastname
 * set to the last non-rear setup, and the rear view is used only while that name appears in
 * useCameraList.
 */
using UnityEngine;

public class SmoothFollowCarBack : MonoBehaviour {

    public SmoothFollow smoothFollowCamera;

    public string[] useCameraList;

    public Transform target;

    public string lastname;

    public string cameraName = "CarBack";

    private void Awake()
    {
        smoothFollowCamera = this.GetComponent<SmoothFollow>();
        smoothFollowCamera.OnChangeCamera += OnCameraChange;
        Invoke("Init", 0.1f);
    }

    void Init()
    {
        target = smoothFollowCamera.target;
    }
        
    void OnCameraChange(Transform starget, SmoothFollowData nowsfdata)
    {
        // Rear-view names are not stored, so switching back never returns to the rear view itself.
        if (nowsfdata.name != cameraName)
        {
            lastname = nowsfdata.name;
        }
        target = starget;
    }

    bool IsCanUse()
    {
        for (int i = 0; i < useCameraList.Length; i++)
        {
            if(useCameraList[i] == lastname)
            {
                return true;
            }
        }

        return false;
    }

	// Update is called once per frame
	void Update () 
    {
        if (target)
        {
            // Speed is converted into the target's local space, so z below -2 means reversing: a
            // world velocity (0,0,-3) with the target facing +z gives z = -3.
            if (target.InverseTransformDirection(smoothFollowCamera.targetSpeed).z < -2 && smoothFollowCamera.nowFollowData.name != cameraName
                && IsCanUse())
            {
                smoothFollowCamera.ChangeCameraByName(cameraName,true);
            }

            if (target.InverseTransformDirection(smoothFollowCamera.targetSpeed).z > 2 && smoothFollowCamera.nowFollowData.name == cameraName)
            {
                smoothFollowCamera.ChangeCameraByName(lastname, true);
            }
        }       

        // Leaves the rear view whenever lastname is not in useCameraList, whatever the speed or
        // target.
        if (smoothFollowCamera.nowFollowData.name == cameraName && !IsCanUse())
        {
            smoothFollowCamera.ChangeCameraByName(lastname, true);
        }
	}
}
