/*
 * Wraps the Heyzap SDK as a single manager for interstitial, incentivized (reward) and banner ads
 * that survives scene loads. The first instance to wake starts the SDK, registers its three
 * display listeners and fetches every ad type; later copies destroy themselves. Instance() finds
 * the manager in the scene or spawns it from a Resources prefab when needed. SDK callbacks reach
 * the listener methods, which refetch after failures, track whether a banner has loaded and run
 * the pending reward callback on completion. They then pass the state and tag to the public
 * listener fields. The last banner options shown are kept in static state so banner readiness can
 * be checked against them.
 */
using UnityEngine;
using Heyzap;
using System;

public class HeyzapAdsManager : MonoBehaviour {

	public string publisher_id;
    public bool autoRefetchWhileFetchFail=true;
	public bool showDebugLog = true;
	/// <summary>
	/// True after ShowBannerAd and false after HideBannerAd or DestroyBannerAd; FetchBannerAd reads
	/// it to decide whether a reloaded banner should stay hidden.
	/// </summary>
	private bool isBannerWantShowNow = false;
	public HZInterstitialAd.AdDisplayListener interstitialEvent;
	public HZIncentivizedAd.AdDisplayListener incentivizedEvent;
	public HZBannerAd.AdDisplayListener bannerAdEvent;

	/// <summary>
	/// Set only by a "loaded" banner callback and cleared by DestroyBannerAd; it is static so the
	/// static readiness checks can read it.
	/// </summary>
	static bool bannerLoaded = false;
	/// <summary>
	/// Options of the most recent ShowBannerAd; FetchBannerAd reuses them and IsBannerAdsReady
	/// compares against them.
	/// </summary>
	static HZBannerShowOptions preShowOptions = new HZBannerShowOptions();
	static HeyzapAdsManager _instance = null;
	public static HeyzapAdsManager Instance(){
		if (_instance == null) {
			_instance = GameObject.FindObjectOfType<HeyzapAdsManager> ();
		}
		if (_instance == null) {
			// The prefab must sit under a Resources folder and be named after this type; renaming
			// the clone drops Unity's "(Clone)" suffix.
			string targetName = typeof(HeyzapAdsManager).ToString();
			_instance = GameObject.Instantiate<GameObject>((GameObject)Resources.Load (targetName)).GetComponent<HeyzapAdsManager>();
			_instance.gameObject.name=targetName;
		}
		return _instance;
	}
	void Awake(){
		InitHeyzap ();
		// A duplicate has destroyed itself in InitHeyzap and fetches nothing.
		if (_instance == this)
			FetchAds ();
	}
	// Use this for initialization
	void Start () {
	}
	void InitHeyzap(){
		// Instantiate runs Awake before Instance() assigns _instance, so a manager spawned by
		// Instance() also passes this test and starts the SDK.
		if (_instance == null || _instance == this) {
			_instance = this;
			DontDestroyOnLoad (this.gameObject);
			HeyzapAds.Start (publisher_id, HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.SetDisplayListener (InterstitialAdResultListener);
			HZIncentivizedAd.SetDisplayListener (RewardAdResultListener);
			HZBannerAd.SetDisplayListener (BannerAdResultListener);

			if (showDebugLog) {
				HeyzapAds.ShowDebugLogs ();
				HeyzapAds.ShowThirdPartyDebugLogs ();
			}
		} else {
			Destroy (this.gameObject);
		}
	}

    public void FetchAds() {
        Append ("Fetch Ads : " + Time.time);
        HZInterstitialAd.Fetch ();
        HZIncentivizedAd.Fetch ();
        FetchBannerAd();
    }
    /// <summary>
    /// Re-shows the banner with the last options, then hides it again unless a banner was meant to
    /// be visible, so a reload does not bring back a banner the game had hidden.
    /// isBannerWantShowNow is read before ShowBannerAd sets it true.
    /// </summary>
    public void FetchBannerAd(){
        LoadBanner(preShowOptions,!isBannerWantShowNow);
    }
	public void ShowMediationTestSuite () {
        Append ("ShowMediationTestSuite : " + Time.time);
        HeyzapAds.ShowMediationTestSuite ();
    }

	/// <summary>
	/// Equal when position and the AdMob, Facebook and InMobi sizes all match; other option fields
	/// are not compared.
	/// </summary>
	static bool CompareShowOptions( HZBannerShowOptions option1 ,HZBannerShowOptions option2 )
	{
		bool isSame = true;
		if (!option1.Position.Equals (option2.Position) ||
			option1.SelectedAdMobSize != option2.SelectedAdMobSize ||
			option1.SelectedFacebookSize != option2.SelectedFacebookSize ||
			option1.SelectedInmobiSize != option2.SelectedInmobiSize
			) {
			isSame = false;	
		}
		return isSame;	
	}
	static void CopyShowOptions( ref HZBannerShowOptions oldOption ,HZBannerShowOptions value )
	{
		oldOption.Position = value.Position;
		oldOption.SelectedAdMobSize = value.SelectedAdMobSize;
		oldOption.SelectedFacebookSize = value.SelectedFacebookSize;
		oldOption.SelectedInmobiSize = value.SelectedInmobiSize;
	}
	/// <summary>
	/// With hide true a banner is loaded by showing and at once hiding it, which leaves
	/// isBannerWantShowNow false.
	/// </summary>
	public void LoadBanner(HZBannerShowOptions options,bool hide =false) {
		ShowBannerAd (options);
		if (hide) {
			HideBannerAd ();
		}
	}

	public void ShowBannerAd(HZBannerShowOptions options) {
		isBannerWantShowNow = true;
		// A null argument falls back to default options, which are then recorded as the last
		// shown.
		if (options == null) {
			options = new HZBannerShowOptions ();
		}
		Append ("Show Banner Ad:" + GetOptionsInfo (options));
		if (!CompareShowOptions (preShowOptions, options))
		{
			CopyShowOptions (ref preShowOptions, options);
		}
		HZBannerAd.ShowWithOptions (options);
	} 
	public static string GetOptionsInfo(HZBannerShowOptions options) {
		return string.Format ("{0},{1},{2},{3}", options.Position,options.SelectedAdMobSize,options.SelectedFacebookSize,options.SelectedInmobiSize);
	}
	public void HideBannerAd() {
		isBannerWantShowNow = false;
		Append ("HideBannerAd:");
		HZBannerAd.Hide ();
	}

	public void DestroyBannerAd() {
		isBannerWantShowNow = false;
		bannerLoaded = false;
		HZBannerAd.Destroy ();
	}
	//Callback should return in the format (state,tag)
	void BannerAdResultListener(string adState , string adTag) 
	{
		Append ("BANNER: " + adState + " Tag :" + adTag +"--> Time" +Time.time);
        // A failed banner fetch retries through FetchBannerAd, which shows or hides according to
        // the last request.
        if (autoRefetchWhileFetchFail && adState.Equals("fetch_failed"))
        {
            FetchBannerAd();
        }
        if (adState.Equals ("loaded")) {
			bannerLoaded = true;
		}
		if (this.bannerAdEvent != null) {
			this.bannerAdEvent.Invoke(adState,adTag);
		}
	}
    public System.Action rewardVideoCompleteCallBack=null;

    /// <summary>
    /// The callback is stored even when no ad is ready and nothing is shown; a fetch is always
    /// issued so a later call can find an ad.
    /// </summary>
    public void ShowRewardAd(Action rewardCallback) {
        rewardVideoCompleteCallBack = rewardCallback;
        Append("ShowRewardVideo : " + IsRewardAdReady() + " " + Time.time);
        if (IsRewardAdReady()) {
            HZIncentivizedAd.Show();
        }
        HZIncentivizedAd.Fetch();
    }
    public void CompleteRewardVideo() {
        Append("ShowRewardVideo : Complete  " + Time.time);
        if (rewardVideoCompleteCallBack != null) {
            // Clearing the field before invoking makes each callback run at most once, and lets
            // the callback register a new one through ShowRewardAd without it being wiped.
            var callback = rewardVideoCompleteCallBack;
            rewardVideoCompleteCallBack = null;
            callback();
        }
    }
	public void ShowInterstitialAds() {
		Append ("ShowAds : " + Time.time);
        // FetchAds refetches the reward ad and reloads the banner as well as the interstitial.
        HZInterstitialAd.Show();
        FetchAds();
	}
    void InterstitialAdResultListener(string adState , string adTag) 
    {
        Append ("INTERSTITIAL: " + adState + " Tag :" + adTag +"--> Time" +Time.time);
        if(autoRefetchWhileFetchFail){
            // An "available" state that the SDK no longer confirms is treated like a failed fetch.
            if(adState.Equals("fetch_failed") || ( adState.Equals("available")&&!HZInterstitialAd.IsAvailable())){
                Append ("INTERSTITIAL: fetch fail, auto Refetch" );
                HZInterstitialAd.Fetch();
            }
        }
        if (this.interstitialEvent != null) {
            this.interstitialEvent.Invoke(adState,adTag);
        }
    }
    void RewardAdResultListener(string adState , string adTag) 
    {
        Append ("INCENTIVIZED: " + adState + " Tag :" + adTag+"--> Time" +Time.time);
        if(autoRefetchWhileFetchFail){
            if(adState.Equals("fetch_failed") || ( adState.Equals("available")&&!HZIncentivizedAd.IsAvailable())){
                Append ("INCENTIVIZED: fetch fail, auto Refetch" );
                HZIncentivizedAd.Fetch();
            }
        }
        // Only a complete result runs the reward callback via CompleteRewardVideo; both complete
        // and incomplete results fetch the next ad.
        if (adState.Equals ("incentivized_result_complete")) {
            CompleteRewardVideo ();
            HZIncentivizedAd.Fetch ();
        }else if (adState.Equals ("incentivized_result_incomplete")) {
            HZIncentivizedAd.Fetch ();
        }
        if (this.incentivizedEvent != null) {
            this.incentivizedEvent.Invoke(adState,adTag);
        }
    }
	public static bool IsBannerAdsReady()
	{
		return IsBannerAdsReady (preShowOptions);
	}
	/// <summary>
	/// Ready only when a banner has loaded and the requested options match the last shown ones;
	/// asking about a different position returns false even with a loaded banner. Instance() first
	/// makes sure the manager, and with it the SDK, exists.
	/// </summary>
	public static bool IsBannerAdsReady(HZBannerShowOptions targetShowOptions) {
		Instance ();
		if (CompareShowOptions (preShowOptions, targetShowOptions)) {
			return bannerLoaded;
		}
		return false;
	}
	
	/// <summary>
	/// Calling Instance() first starts the SDK through the manager's Awake if no manager exists
	/// yet.
	/// </summary>
	public static bool IsInterstitialAdReady() {
		Instance ();
		return HZInterstitialAd.IsAvailable ();
	}
	
	public static bool IsRewardAdReady() {
		Instance ();
		return HZIncentivizedAd.IsAvailable ();
	}
	/// <summary>
	/// Writes to the Unity console, prefixed with the type name, only while showDebugLog is set.
	/// </summary>
	public void Append(string str,bool clickFlag = true) {
		if ( showDebugLog)
			Debug.Log (typeof(HeyzapAdsManager).ToString() + "." + str );
	}
}
