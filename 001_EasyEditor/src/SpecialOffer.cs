/*
 * A purchasable offer. ClickBuy asks the SDK to bill key with this component as the callback
 * target. BuySucceeded adds AddCoin to the user's money and removes the offer object.
 */
using UnityEngine;

public class SpecialOffer : ZallalinComponent
{
    public string key;
    public int AddCoin;
    public bool removeAd;

    public void ClickBuy()
    {
        ZallalinSDK.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        Debug.Log("BuyOK");
        Destroy(gameObject);
    }
}
