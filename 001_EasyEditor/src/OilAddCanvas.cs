/*
 * Oil refill popup offering three ways to add oil: a rewarded ad, a coin purchase or a real-money
 * purchase. Start wires the ad button callbacks, sets mask visibility from saved purchase and oil
 * state, and refreshes text labels; Update then redraws both countdown timers every frame. Each
 * successful path plays a sound, adds oil through the OilAdder singleton, lets the player's car be
 * controlled again when a game rule instance exists, and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class OilAddCanvas : ZallalinComponent  {
	public RewardWatchAdButton WatchReward;
	public float watchAdAwardPesent = 50;
	public float coinAddOilPersent = 60;
	public GameObject watchADsMask;
	public GameObject buyButtonMask;
	public GameObject buyButton;
	public GameObject waitBuyButton;
	public Text remainTime_24Hour;
	public Text remainTime_OneLife;
	public Text watchAdAwardPesentText;
	public GameObject garageButton;
	public int coinPrice;
	public Text coinPriceText;
	public Text coinAddPesentText;
	public string oilPrice = "$1.99";
	public Text realMoneyText;
	public string oilKey = "OilKey_2.99";
	public static string isForEverOilKey = "isForEverOil";
	void Start()
	{
		if(WatchReward!=null)
		{
			WatchReward.finishWatchAdAction = SuccessWatchADs;
			WatchReward.availableActionButton = OnClickWatchVideo;
		}
		CheckBuyState ();
		// Re-runs CheckBuyState whenever a "CheckBuyState" notification is posted, so masks follow
		// purchases or refills made elsewhere.
		NotificationCenter.DefaultCenter.AddObserver (this,"CheckBuyState");
		StartFreshData ();

		GoogleAnalyticsV4.instance.LogEvent("Show OilAdd Canvas", Application.loadedLevelName, string.Empty, 0);
	}
	public void StartFreshData()
	{
		if (watchAdAwardPesentText != null) {
			watchAdAwardPesentText.text = watchAdAwardPesent.ToString ()+"%";
		}
		if (coinAddPesentText != null) {
			coinAddPesentText.text = coinAddOilPersent.ToString ()+"%";
		}
		if (realMoneyText != null) {
			realMoneyText.text = oilPrice.ToString ();
		}
		if (coinPriceText != null) {
			coinPriceText.text = coinPrice.ToString ();
		}
	}
	public void CheckBuyState()
	{
		// States are checked in priority order: a completed real-money purchase first, then a full
		// tank, otherwise every option is unmasked.
		if (PlayerPrefs.GetInt(OilAdder.GetSington().realMoneyBuy_Oil) == 1)
		{
			waitBuyButton.SetActive(true);
			watchADsMask.SetActive(true);
			buyButtonMask.SetActive(false);
		}
		else if(OilAdder.GetSington().OilIsFull())
		{
			waitBuyButton.SetActive(false);
			watchADsMask.SetActive(true);
			buyButtonMask.SetActive(true);
		}
		else{
			waitBuyButton.SetActive(false);
			watchADsMask.SetActive(false);
			buyButtonMask.SetActive(false);
		}
		// The garage shortcut appears only in scenes whose name contains "ingame".
		if (Application.loadedLevelName.Contains ("ingame")) {
			garageButton.SetActive (true);
		} else {
			garageButton.SetActive(false);
		}
	}
	public void Update()
	{
		FreshTime ();
	}
	public void FreshTime()
	{
		if (!OilAdder.GetSington ().OilIsFull ()) {
			OilAdder.GetSington ().SetTime (remainTime_OneLife, OilAdder.GetSington ().remainAddoilTime);
		} else {
			// A full tank shows zero on the per-life countdown instead of the stored remaining
			// time.
			OilAdder.GetSington ().SetTime (remainTime_OneLife, 0);
		}
		OilAdder.GetSington ().SetTime (remainTime_24Hour, OilAdder.GetSington ().RemainTime_24Hour);
	}
	public void OnRealMoneyBuy()
	{
		ZallalinSDK.Instance().BillItem(this, oilKey);
	}
	public override void BuySucceeded()
	{
		MasterAudio.PlaySound ("Buy");
		// This literal must match isForEverOilKey, which isForEverOil() reads.
		PlayerPrefs.SetInt("isForEverOil", 1);

		PlayerPrefs.SetInt(OilAdder.GetSington().realMoneyBuy_Oil,1);//set bought flag
		// Stores an absolute deadline in seconds, 24 hours ahead: on day 10 at 01:00 that is
		// 10*86400+3600+86400 = 954000.
		PlayerPrefs.SetString(OilAdder.GetSington().futureTime_24Hour_Oil,(System.DateTime.Now.DayOfYear*86400+System.DateTime.Now.TimeOfDay.TotalSeconds+86400).ToString());//save remain seconds
		OilAdder.GetSington().WatchADsdPlayerLife(Main.Sington().GetUserData().MaxOil);
		if(CarParkGameRule.single)
		{
			CarParkGameRule.single.userCar.canControl = true;
		}
		
		OnClose ();
		GoogleAnalyticsV4.instance.LogEvent("Oil Add by dollar", Application.loadedLevelName, string.Empty, 0);
	}
	private void SuccessWatchADs()
	{
		AddOilPersent (watchAdAwardPesent );
		GoogleAnalyticsV4.instance.LogEvent("Oil Add by watchad", Application.loadedLevelName, string.Empty, 0);
	}
	public void OnCoinBuyOil()
	{
		// With too few coins nothing happens and the popup stays open.
		if (Main.Sington ().GetUserData ().money >= coinPrice) {
			Main.Sington ().GetUserData ().money -= coinPrice;
			AddOilPersent (coinAddOilPersent);
			GoogleAnalyticsV4.instance.LogEvent("Oil Add by coins", Application.loadedLevelName, string.Empty, 0);
		}
	}
	private void AddOilPersent(float persent)
	{
		MasterAudio.PlaySound ("Buy");
		OilAdder.GetSington().WatchADsdPlayerLife(persent);
		// Control is handed back only when a CarParkGameRule instance exists.
		if(CarParkGameRule.single)
		{
			CarParkGameRule.single.userCar.canControl = true;
		}
		OnClose ();
	}
	public static bool isForEverOil()
	{
		return PlayerPrefs.GetInt (isForEverOilKey, 0) == 1;
	}
	private void OnClickWatchVideo(RewardWatchAdButton target)
	{
		ZallalinSDK.Instance ().WatchRewardAd (target);
	}
	public void OnClose()
	{
		OilAdder.GetSington ().postOnBuyOil = true;
		// Destroy takes effect after the current frame, so the time scale reset below still runs.
		Destroy (this.gameObject);
		TimeManager.scale = 1;
	}
	public void OnGarage()
	{
		Loading.LoadScene("Garage","Loading");
	}
}
