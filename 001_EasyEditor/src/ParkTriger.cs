/*
 * Counts how many objects named "ParkCube" are inside this trigger and keeps the last one that
 * entered as target. Any such exit lowers the count and clears target.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            target = null;
        }
    }

}
