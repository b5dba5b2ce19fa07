/*
 * Marks a trigger box that fails the parking run: anything named ParkCube entering or leaving it
 * calls CarDead, and the editor draws the box as a coloured cube.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class DeadZone : MonoBehaviour
{
    public Color color;

    public DeadZone()
    {
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = this.color;
        Gizmos.DrawCube(base.transform.position, base.transform.localScale);
    }

    private void OnTriggerExit(Collider other)
    {
        // Entry and exit both report, so driving straight through the box calls CarDead twice.
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();
        }
    }
}
