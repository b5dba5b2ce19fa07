/*
 * A purchase button. ClickBuy bills key through ZallalinSDK. BuySucceeded adds AddCoin to the
 * user's money and, when removeAd is set, calls CloseAdMobeInterstitialAllTheTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCashButton: ZallalinComponent 
{
	public string key;
	public int AddCoin;
	public bool removeAd;
	public Text addText;
	public float price;
	public Text priceText;
	public Image icon;

	public Image hotImage;

	void Start () {

	}

	public void ClickBuy()
	{
		ZallalinSDK.Instance().BillItem (this, key);
	}

	public override void BuySucceeded()
	{
		Main.Sington().GetUserData().money += AddCoin;
		Debug.Log("BuyOK");
		if (removeAd) {
			ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
		}
	}

	[ContextMenu("FillInfo")]
	public void FillInfo(){
		addText.text = AddCoin.ToString ();
		// For example, price 0.99 shows as $0.99 and price 2 as $2.00.
		priceText.text = "$" + price.ToString ("f2");
	}
}
