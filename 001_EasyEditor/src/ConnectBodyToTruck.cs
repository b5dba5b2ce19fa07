/*
 * When ParkOK receives an object, it moves body to the "Connect" child of that object's root,
 * joins body's CharacterJoint to the root's Rigidbody, stores body in the root's PartyBus, and
 * then lets physics move body.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityStandardAssets.ImageEffects;
public class ConnectBodyToTruck : MonoBehaviour
{


    public GameObject body;
    // Use this for initialization
    void Start()
    {

    }

    void ParkOK(GameObject target)
    {
        var connect = target.transform.root.FindChild("Connect");
        body.transform.position = connect.position;

        body.GetComponent<CharacterJoint>().connectedBody = target.transform.root.GetComponent<Rigidbody>();
        target.transform.root.GetComponent<PartyBus>().nowConnetBody = body;
        // Kinematic is switched off only after body has been placed and jointed, so physics starts
        // from the connect point with the joint already attached.
        body.GetComponent<Rigidbody>().isKinematic = false;
    }

}
