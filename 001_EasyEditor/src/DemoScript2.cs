/*
 * A component whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class DemoScript2 : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
}
