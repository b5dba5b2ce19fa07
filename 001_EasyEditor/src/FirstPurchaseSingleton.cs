/*
 * Persists across scenes as a single instance and grants a one-time first-purchase reward. Each
 * completed purchase waits one second, then the reward is granted if the player has purchased and
 * the "FirstPurchaseReward" pref is still 0. Granting opens a tip panel after a further half
 * second, and actionAfterFirstRewardTip runs when that panel hides. CheckButtonState decides
 * whether the offer should show.
 */
using DG.Tweening;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.Events;
using WelbeVel.Rateme;

public class FirstPurchaseSingleton : MonoBehaviour
{

    private static FirstPurchaseSingleton _instance = null;
    public System.Action actionAfterFirstRewardTip;
    public UnityEvent firstShowAction = new UnityEvent();
    public int requireLevelCount = 3;

    public static FirstPurchaseSingleton instance { get { return _instance; } }

    [ContextMenu("CheckButtonState")]
    public bool CheckButtonState()
    {
        var state = false;

        // The offer shows only after at least requireLevelCount levels have been played and only
        // while the SDK reports zero purchases.
        if (RatemeLevelHandler.PlayedLevelCount() < requireLevelCount)
        {
            state = false;
        }
        else
        {
            state = true;
        }
        if (state && ZallalinSDK.Instance().TotalPurchaseCount() != 0)
        {
            // 已经有付费
            state = false;
        }
        Debug.Log(GetType().ToString() + " --> Check State : " + state);
        return state;
    }
    public bool FirstPurchaseReward
    {
        get { return PlayerPrefs.GetInt("FirstPurchaseReward", 0) == 1; }
        set { PlayerPrefs.SetInt("FirstPurchaseReward", value ? 1 : 0); }
    }
    void Start()
    {
        // A later copy destroys itself, so the first instance survives scene loads through
        // DontDestroyOnLoad and keeps the purchase subscription.
        if (_instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        //注册购买完成消息
        Unibiller.onPurchaseCompleteEvent +=onPurchased ;
    }

    void onPurchased(PurchaseEvent e)
    {
        DOVirtual.DelayedCall(1, () =>
        {
            CheckCheckFirstShowAction();
            FirstPurchaseRewardButton.CheckAllButtonState();
        });
    }
    public void CheckCheckFirstShowAction()
    {
        // The flag is written to 1 right after the reward is granted, so the reward happens only
        // once per stored prefs. The FirstPurchaseReward property reads and writes the same key.
        if (PlayerPrefs.GetInt("FirstPurchaseReward", 0) == 0 && ZallalinSDK.Instance().TotalPurchaseCount() != 0)
        {
            GetFirstPurchaseReward();
            PlayerPrefs.SetInt("FirstPurchaseReward", 1);
        }
    }
    public void GetFirstPurchaseReward()
    {
        DOVirtual.DelayedCall(0.5f, () =>
       {
           WidgetManager.Instance.Push(WidgetName.FirstPurchaseTipPanel, true, false, false, false);
           var w = WidgetManager.Instance.GetWidget(WidgetName.FirstPurchaseTipPanel) as FirstPurchaseTipW;
           // A listener is added on every grant. When the panel hides, it calls
           // actionAfterFirstRewardTip if one is set.
           w.OnHide.AddListener(CheckAfterRewardTipAction);
           if (firstShowAction != null)
           {
               firstShowAction.Invoke();
           }
       });
    }
    void CheckAfterRewardTipAction()
    {
        if (actionAfterFirstRewardTip != null)
        {
            actionAfterFirstRewardTip.Invoke();
        }
    }
}
