using UnityEngine;

/// <summary>
/// 出界触发器
/// </summary>
public class OutSideTriger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Only objects tagged "Player" post "OutSide".
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag=="Player"){
            NotificationCenter.DefaultCenter.PostNotification(this,"OutSide");//出界很久则死亡
        }
    }

}
