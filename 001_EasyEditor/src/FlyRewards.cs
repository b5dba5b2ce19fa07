/*
 * Picks one of several UnityEvent actions at random, weighted by each action's weight. Before
 * that, a first-reward action can be given once. SetActionList turns the weights into normalised
 * cumulative ranges in actionRateList. GetRandomActionIndex finds the range that contains a random
 * number, and InvokeRandomAction runs the matching action. PlayRewardAnim shows a reward value,
 * plays an animation, then runs a callback once the animation time has passed.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FlyRewards : MonoBehaviour {

    [Serializable]
    public class ActionConfigure
    {
        public float weight;
        public UnityEvent action = new UnityEvent();

        public ActionConfigure(){}

        public ActionConfigure(UnityAction action,float weight)
        {
            this.weight = weight;

            this.action.RemoveAllListeners();

            if (action != null)
                this.action.AddListener(action);
        }
    }

    public bool onlyFirstGiftReward = true;
    private string GiftFlyRewardFirstTimePrefsKey = "GiftFlyRewardFirstReward";

    public ActionConfigure firstRewardAction = new ActionConfigure();

    public List<ActionConfigure> actionList = new List<ActionConfigure>();
    public List<Vector3> actionRateList = new List<Vector3>();

    // Use this for initialization
    void Start ()
    {
        if(actionList.Count!=0)
        {
            // ToArray gives a copy, which is needed because SetActionList clears actionList before
            // rebuilding it from its argument.
            SetActionList(actionList.ToArray());
        }
    }

    public void AddActionList(UnityAction action,float weight)
    {
        actionList.Add(new ActionConfigure(action,weight));
        SetActionList(actionList.ToArray());
    }

    public void SetActionList(params ActionConfigure[] actions)
    {
        actionRateList.Clear();
        actionList.Clear();

        float total = 0;
        for (int i = 0; i < actions.Length; i++)
        {
            // Each entry stores (range start, range end, weight). Example: weights 1 and 3 give
            // (0,1,1) and (1,4,3), which become (0,0.25,0.25) and (0.25,1,0.75) after division by
            // the total of 4.
            Vector3 data = new Vector3(total, total + actions[i].weight, actions[i].weight);
            total += actions[i].weight;
            actionRateList.Add(data);
            actionList.Add(actions[i]);
        }
        for(int j = 0;j< actionRateList.Count;j++)
        {
            actionRateList[j] /= total;
        }
    }

    public int GetRandomActionIndex()
    {
        // Index i is chosen when its range start is at or below ra and its range end is above it.
        // With the ranges above, ra = 0.5 selects index 1.
        var ra = UnityEngine.Random.Range(0,1f);
        for(int i = 0;i <actionRateList.Count;i++)
        {
            if(actionRateList[i].x <= ra)
            {
                if(ra < actionRateList[i].y)
                {
                    return i;
                }
            }
        }
        // -1 means no range contained ra, for example when the list is empty. InvokeRandomAction
        // logs an error in that case.
        return -1;
    }

    public void InvokeRandomAction()
    {
        //首次奖励
        if (firstRewardAction.weight >0)
        {
            //置0防止多次发奖
            firstRewardAction.weight = 0;
            // A weight above zero arms the first reward for this instance, and it is disarmed
            // before this check. When onlyFirstGiftReward is set, the stored prefs flag also
            // limits it to once per saved data. When the first reward fires, no random action
            // runs.
            if (!onlyFirstGiftReward || PlayerPrefs.GetInt(GiftFlyRewardFirstTimePrefsKey,0) == 0)
            {
                PlayerPrefs.SetInt(GiftFlyRewardFirstTimePrefsKey, 1);
                firstRewardAction.action.Invoke();
                Debug.Log(GiftFlyRewardFirstTimePrefsKey,gameObject);
                return;
            }
        }


        var index = GetRandomActionIndex();
        Debug.Log("Random Action Index " + index + " --> TIme  " + Time.time);
        if (index != -1)
        {
            var action = actionList[index].action;
            if (action != null)
            {
                 action .Invoke();
            }
        }
        else
        {
            Debug.LogError("Null Action",gameObject);
        }
    }

    /// <summary>
    /// Formats the count as "+count", so 5 becomes "+5".
    /// </summary>
    public static void PlayRewardAnim(int count,Text rewardValueText,GetRewardAnim anim,System.Action rewardValueAction)
    {
        string info = "+" + count.ToString();
        PlayRewardAnim(info, rewardValueText, anim, rewardValueAction);
    }
    public static void PlayRewardAnim(string info, Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        // If either the text or the animation is missing, the callback runs immediately. Otherwise
        // it runs after anim.animTime seconds.
        if (rewardValueText != null && anim != null)
        {
            rewardValueText.text = info;
            anim.PlayAnim();
            DOVirtual.DelayedCall(anim.animTime, () =>
            {
                rewardValueAction();
            });
        }
        else
        {
            rewardValueAction();
        }
    }
}
