/*
 * Counts the objects named "good" inside this trigger and posts "GoodChange" on every entry or
 * exit, so listeners can read the new totleGoods.
 */
using UnityEngine;

/// <summary>
/// 捡垃圾触发器
/// </summary>
public class GoodTriger : MonoBehaviour
{
    public int totleGoods;
    public Transform[] goods;
    
    void Start()
    {
        for (int i = 0; i < goods.Length; i++)
        {
            // The root's parent is null, so each good becomes a scene root and no longer moves
            // with this object.
            goods[i].parent = transform.root.parent;
        }
    }

    void OnTriggerExit(Collider other){
        if(other.gameObject.name=="good"){
            totleGoods--;
            NotificationCenter.DefaultCenter.PostNotification(this,"GoodChange");
        }
    }

    void OnTriggerEnter(Collider other){
        if(other.gameObject.name=="good"){
            totleGoods++;
            NotificationCenter.DefaultCenter.PostNotification(this,"GoodChange");
        }
    }

}
