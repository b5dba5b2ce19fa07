/*
 * Filters colliders entering this object's trigger by collider kind, name, layer and tag. Accepted
 * colliders are tracked in triggerInList, and UnityEvents are raised on entry and when the last
 * tracked collider leaves. OnTriggerEnter asks CheckCondition, then records the collider and fires
 * both enter events. OnTriggerExit reacts only to colliders in that list. With
 * OnlyTriggerWithFirstOne set, a second collider is ignored entirely while one is inside, so enter
 * and exit pair up once per occupancy.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using System.Collections.Generic;

public class ColliderTriggerChecker : MonoBehaviour
{
    /// <summary>
    /// Chooses whether trigger colliders, solid colliders or both are accepted; CheckCondition
    /// applies it.
    /// </summary>
    public ColliderType colliderType;

    public enum ColliderType
    {
        BothTriggerAndCollider,
        OnlyTrigger,
        OnlyCollider
    }

    public LayerMask targetLayer;
    public List<string> targetTag = new List<string>();
    /// <summary>
    /// When true, specialName only has to appear somewhere inside the other object's name; when
    /// false the name must equal it exactly.
    /// </summary>
    public bool useSpecialNameAsKeyWord = true;
    public string specialName = string.Empty;
    public bool OnlyTriggerWithFirstOne = true;
    /// <summary>
    /// Colliders currently inside that passed the filters; an empty list means nothing accepted is
    /// inside.
    /// </summary>
    public List<Collider> triggerInList = new List<Collider>();

    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        // With OnlyTriggerWithFirstOne off, every accepted collider fires the enter events, not
        // just the first one.
        if (triggerInList.Count == 0 || !OnlyTriggerWithFirstOne)
        {
            if (CheckCondition(other))
            {
                triggerInList.Add(other);
                InvokeAction(triggerInAction);
                InvokeAction(triggerInColliderAction, other);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Only colliders that were added on enter are removed, so exits from ignored colliders
        // never fire the events; a tracked one leaves even if the filters changed meanwhile.
        if (triggerInList.Contains(other))
        {
            triggerInList.Remove(other);
            // Exit events fire only once the last tracked collider has left, and they receive that
            // last collider.
            if (triggerInList.Count == 0)
            {
                InvokeAction(triggerExitAction);
                InvokeAction(triggerExitColliderAction, other);
            }
        }
    }

    /// <summary>
    /// 检查碰撞器是否满足设定的碰撞触发器
    /// </summary>
    public bool CheckCondition(Collider other)
    {
        // Each test below can only clear the result, never set it again, so the checks act as an
        // AND of all filters.
        bool result = true;
        if (result && !this.enabled)
        {
            result = false;
        }
        if (result && colliderType != ColliderType.BothTriggerAndCollider)
        {
            if ((colliderType == ColliderType.OnlyCollider && other.isTrigger) ||
                (colliderType == ColliderType.OnlyTrigger && !other.isTrigger)
                )
            {
                result = false;
            }
        }
        // An empty specialName disables the name filter.
        if (!string.IsNullOrEmpty(specialName))
        {
            if (!useSpecialNameAsKeyWord && other.gameObject.name != specialName)
            {
                result = false;
            }
            else if (useSpecialNameAsKeyWord && !other.gameObject.name.Contains(specialName))
            {
                result = false;
            }
        }

        // A mask value of 0 (Nothing) means no layer filter; otherwise the layer's bit must be
        // set, e.g. layer 8 needs bit 256 in the mask.
        if (result && targetLayer.value > 0 && ((1 << other.gameObject.layer) & targetLayer.value) == 0)
        {
            result = false;
        }

        // An empty tag list accepts any tag.
        if (result && targetTag.Count > 0 && !targetTag.Contains(other.gameObject.tag))
        {
            result = false;
        }

        return result;
    }
    public UnityEvent triggerInAction = new UnityEvent();
    public UnityEvent triggerExitAction = new UnityEvent();
    /// <summary>
    /// A concrete UnityEvent subclass, so an event carrying the Collider can be serialized and
    /// wired up in the Inspector.
    /// </summary>
    [Serializable]
    public class ColliderTriggerEvent : UnityEvent<Collider>
    {
    }
    public ColliderTriggerEvent triggerInColliderAction = new ColliderTriggerEvent();
    public ColliderTriggerEvent triggerExitColliderAction = new ColliderTriggerEvent();

    public void InvokeAction(UnityEvent action)
    {
        if (action != null)
        {
            action.Invoke();
        }
    }
    public void InvokeAction(ColliderTriggerEvent action, Collider other)
    {
        if (action != null)
        {
            action.Invoke(other);
        }
    }
}
