/*
 * Handles a purchase button. OnPurchase asks ZallalinSDK to bill purchaseId, passing this
 * component as the callback target. The BuySucceeded override logs the result and, when the SDK's
 * total purchase count is exactly one, invokes firstPurchaseReward and refreshes all
 * FirstPurchaseRewardButton states.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PurchaseTargetItem : ZallalinComponent
{
    public Text testInfoText;

    public string purchaseId = string.Empty;
    public bool removeAds = true;
    public UnityEvent firstPurchaseReward = new UnityEvent();

    public void OnPurchase()
    {
        ZallalinSDK.Instance().BillItem(this, purchaseId);
    }

    public override void BuySucceeded()
    {
        string testInfo = gameObject.name + "-> purchased _> Removead : " + removeAds;
        if (testInfoText != null)
        {
            testInfoText.text = testInfo;
        }
        Debug.Log(testInfo);

        // A count of exactly one is taken as the first purchase, so later purchases skip the
        // reward.
        if (ZallalinSDK.Instance().TotalPurchaseCount() == 1)
        {
            //first purchase reward
            if (firstPurchaseReward != null)
            {
                firstPurchaseReward.Invoke();
            }
            FirstPurchaseRewardButton.CheckAllButtonState();
        }
    }
}
