/*
 * Drives a test scene for the ad setup: buttons call into ZallalinSDK or the HeyzapAdsManager,
 * toggles write their settings, and every action and SDK callback is logged to a ScrollableText
 * console. Start subscribes to the manager's three listener fields and OnDisable removes them
 * again. Button actions log in color1, SDK callbacks in color2.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeyzapAdsTestDemo : ZallalinComponent {

	public ScrollableText console;
	public GameObject rewardButton;
	public HeyzapAdsManager manager;
	public Toggle autoRefetch;
	public Toggle showHouseadWhileNoAds;

	public Color color1 = Color.white;
	public Color color2 = Color.cyan;
	/// <summary>
	/// The manager persists across scenes, so handlers added here are removed in OnDisable;
	/// otherwise it would keep calling into this demo.
	/// </summary>
	void Start () {
		if (manager == null) {
			manager = HeyzapAdsManager.Instance ();
		}
		manager.interstitialEvent += InterstitialAdsResultListener;
		manager.incentivizedEvent += RewardAdsResultListener;
		manager.bannerAdEvent += BannerAdsResultListener;
	    // Toggles start from the current settings rather than their scene defaults.
	    if(autoRefetch!=null){
            autoRefetch.isOn = manager.autoRefetchWhileFetchFail;
        }
        if(showHouseadWhileNoAds!=null){
            showHouseadWhileNoAds.isOn = ZallalinSDK.Instance().showHouseAdWhileNoInterstitialAds;
        }
	}
	public void OnDisable() {
		if (manager != null) {
			manager.interstitialEvent -= InterstitialAdsResultListener;
			manager.incentivizedEvent -= RewardAdsResultListener;
			manager.bannerAdEvent -= BannerAdsResultListener;
		}
	}

	public void ToggleAutoFetch(bool flag) {
		manager.autoRefetchWhileFetchFail = flag;
	}
	public void ToggleShowHouseAdsWhileNoInterstitialAd(bool flag)
	{
        ZallalinSDK.Instance().showHouseAdWhileNoInterstitialAds = flag;
	}
	void Update () {
		// Polled every frame so the reward button shows only while a reward ad is available.
		if (rewardButton != null){
			rewardButton.gameObject.SetActive(HeyzapAdsManager.IsRewardAdReady ());
		}
	}
	public void ShowMediationTestSuite () {
		Append ("ShowMediationTestSuite : " + Time.time);
		manager.ShowMediationTestSuite ();
	}
	public void ShowBannerAd () {
		Append ("ShowBannerAd : " + Time.time);
		ZallalinSDK.Instance ().LoadBannerAd (null, false);
	}
	public void HideBannerAd () {
		Append ("HideBannerAd : " + Time.time);
		ZallalinSDK.Instance ().HideBannerAd ();
	}
	public void DestoryBanner () {
		Append ("DestroyBannerAd : " + Time.time);
		ZallalinSDK.Instance ().DestroyBannerAd ();
	}

    public void FetchAds() {
        Append ("Fetch Ads : " + Time.time);
        manager.FetchAds ();
    }
    public void ShowRewardVideo() {
        Append ("ShowRewardVideo : " + ZallalinSDK.Instance().IsRewardAdReady() + " " + Time.time);
        ZallalinSDK.Instance().WatchRewardAd (this);
    }
    public override void OnRewardAdCompleted(){
        Append ("ShowRewardVideo Finish  " + Time.time);
    }

	public void ShowAds() {
		Append ("ShowAds : " + Time.time);
        ZallalinSDK.Instance ().ShowInterstitialAds (ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
	}
    public void InterstitialAdsResultListener(string adState,string adTag)
    {
        Append("INTERSTITIAL: " + adState + " Tag : " + adTag +"--> Time" +Time.time,false);
    }
    public void RewardAdsResultListener(string adState,string adTag)
    {
        Append("INCENTIVIZED: " + adState + " Tag : " + adTag +"--> Time" +Time.time,false);
    }
    public void BannerAdsResultListener(string adState,string adTag)
    {
        Append("BANNER: " + adState + " Tag :" + adTag +"--> Time" +Time.time,false);
    }


	public void Append(string str,bool clickFlag=true) {
		// The prefix counts wrapped lines already in the console, not calls, so it can jump by
		// more than one between entries.
		int index = console.messages.Count;
		Color targetColor = clickFlag? color1:color2;
		str = index + "--> " + str;
		Debug.Log (str);
		console.Append (str , targetColor);
	}




	/// <summary>
	/// Reloads the current scene by its name.
	/// </summary>
	public void Reload() {
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void LoadLevel(string name) {
		Application.LoadLevel (name);
	}

	public void Quit() {
		Application.Quit ();
	}


}
