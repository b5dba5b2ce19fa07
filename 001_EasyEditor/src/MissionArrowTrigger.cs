/*
 * A box trigger holding a show flag; entering it runs an empty handler.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class MissionArrowTrigger : MonoBehaviour
{
    public bool show; //当车子进入该区域，则设置为true
    void OnTriggerEnter(Collider other){
    }

}
