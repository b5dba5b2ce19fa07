using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
public class RideTriger : MonoBehaviour
{
    public GameObject car;
    public bool havePeople;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // While someone is in the trigger, V mounts and C dismounts, each after a fade that calls
        // the named method.
        if (havePeople && Input.GetKeyDown(KeyCode.V))
        {
            FadeEffect.DoFade(1, gameObject, "DoRide");
            MasterAudio.PlaySound("Ride");
        }

        if (havePeople && Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1, gameObject, "DoUnRide");
            MasterAudio.PlaySound("Ride");
        }


    }

    void DoUnRide()
    {
        Hashtable data = new Hashtable();
        data.Add("RideCar", this);
        // The check allows cars without a VehicleController.
        if (car.GetComponent<VehicleController>())
        {
            car.GetComponent<VehicleController>().isCanUse = false;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", data);

    }

    void DoRide()
    {
        // Unlike DoUnRide, this expects car to have a VehicleController.
        car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable data = new Hashtable();
        data.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", data);
    }

    void OnTriggerEnter(Collider other)
    {
        // Any collider sets or clears this; overlapping ones are not counted.
        havePeople = true;
    }
    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
