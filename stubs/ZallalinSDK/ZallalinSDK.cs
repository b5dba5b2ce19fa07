// Stand-in for the maker's ads and billing SDK (not available). It answers unpaid and no ad: no
// purchase succeeds, no reward ad is ready, no interstitial or banner shows, and the ads stay on.
// It calls back the game's ZallalinComponent hooks (BuySucceeded, OnRewardAdCompleted,
// FreashData) by name, and only when a test completes the purchase or the ad itself through
// CompletePurchaseForTest or CompleteRewardAdForTest.
using System;
using System.Reflection;
using UnityEngine;

public class ZallalinSDK
{
	public enum InterstitialAdsType { InterstitialHeyzapAds, InterstitialHouseAd, InterstitialFacebookAd }

	const string PurchaseCountKey = "ZallalinSDK_PurchaseCount", AdsRemovedKey = "ZallalinSDK_AdsRemoved";

	static ZallalinSDK instance;
	static ZallalinSDK() { Host.Resetting += () => instance = null; }

	public static ZallalinSDK Instance() { return instance ?? (instance = new ZallalinSDK()); }

	MonoBehaviour billTarget, adTarget;
	string billKey;

	public bool showHouseAdWhileNoInterstitialAds;

	/// <summary>True while the player has not bought the removal of ads.</summary>
	public bool isAdmobInterstitialOpen { get { return PlayerPrefs.GetInt(AdsRemovedKey, 0) == 0; } }
	public bool isAdmobBannerOpen { get { return isAdmobInterstitialOpen; } }

	/// <summary>Completed purchases, kept across runs.</summary>
	public int TotalPurchaseCount() { return PlayerPrefs.GetInt(PurchaseCountKey, 0); }

	public bool IsRewardAdReady() { return false; }

	public void ShowInterstitialAds(InterstitialAdsType type)
	{
		Debug.Log("ZallalinSDK: no interstitial ad (" + type + ")");
	}

	/// <summary>Asks the store for the product; the target hears BuySucceeded only once paid.</summary>
	public void BillItem(MonoBehaviour target, string productKey)
	{
		billTarget = target;
		billKey = productKey;
		Debug.Log("ZallalinSDK: bill " + productKey + " (unpaid)");
	}

	/// <summary>Asks for a reward ad; the target hears OnRewardAdCompleted only after a full view.</summary>
	public void WatchRewardAd(MonoBehaviour target)
	{
		adTarget = target;
		Debug.Log("ZallalinSDK: no reward ad to show");
	}

	/// <summary>Turns the ads off for good and tells every ZallalinComponent (FreashData).</summary>
	public void CloseAdMobeInterstitialAllTheTime()
	{
		PlayerPrefs.SetInt(AdsRemovedKey, 1);
		foreach (var c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()) if (IsZallalinComponent(c)) Hook(c, "FreashData");
	}

	public void LoadBannerAd(Heyzap.HZBannerShowOptions options, bool hide) { Debug.Log("ZallalinSDK: no banner ad to load"); }
	public void ShowBannerAd(Heyzap.HZBannerShowOptions options) { Debug.Log("ZallalinSDK: no banner ad to show"); }
	public void HideBannerAd() { }
	public void DestroyBannerAd() { }
	public void RestoreTransactions() { Debug.Log("ZallalinSDK: no purchases to restore"); }
	public void change_priority(int num) { Debug.Log("ZallalinSDK: ad network priority " + num); }

	/// <summary>Test only: the store reports the last billed product paid. The purchase is counted,
	/// the target hears BuySucceeded and Unibiller raises its purchase event. False when nothing
	/// was billed or the target is gone.</summary>
	public bool CompletePurchaseForTest()
	{
		var target = billTarget;
		billTarget = null;
		if (target == null) return false;
		PlayerPrefs.SetInt(PurchaseCountKey, TotalPurchaseCount() + 1);
		Hook(target, "BuySucceeded");
		Unibiller.RaisePurchaseComplete(new PurchaseEvent());
		return true;
	}

	/// <summary>Test only: the reward ad last asked for (WatchRewardAd) was watched to the end, or,
	/// given a target, the ad that target would have asked for once one was ready. The target hears
	/// OnRewardAdCompleted once. False when no ad was asked for.</summary>
	public bool CompleteRewardAdForTest(MonoBehaviour target = null)
	{
		target = target ?? adTarget;
		adTarget = null;
		if (target == null) return false;
		Hook(target, "OnRewardAdCompleted");
		return true;
	}

	static bool IsZallalinComponent(MonoBehaviour c)
	{
		for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == "ZallalinComponent") return true;
		return false;
	}

	static void Hook(MonoBehaviour target, string hook)
	{
		var m = target.GetType().GetMethod(hook, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
		if (m == null) return;
		try { m.Invoke(target, null); }
		catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
	}
}
