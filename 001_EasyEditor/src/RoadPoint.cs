/*
 * A road point that destroys its own object in Start. When a point with no next enters another
 * point's trigger, it takes that point's next and destroys that point's object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class RoadPoint : MonoBehaviour
{
    public RoadPoint next;
    // Use this for initialization
    void Start()
    {
        Destroy(gameObject);
    }
    void LoadCar()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmos()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // This joins the chain across the other point. For example, if A has no next and meets B,
        // A takes B.next and B is removed.
        if (next == null && other.GetComponent<RoadPoint>())
        {
            next = other.GetComponent<RoadPoint>().next;
            Destroy(other.gameObject);
        }
    }

}
