using System;
using UnityEngine;

/// <summary>
/// The daily bonus got by watching an ad, once a day. The day it was got is kept in PlayerPrefs, so
/// the top bar's red dot shows until the bonus of the day is got; OnGetReward tells it to look again.
/// </summary>
public class DailyBonusControl : MonoBehaviour {

	const string gotDayKey = "DailyBonusAdsRewardDay";

	/// <summary>
	/// Raised when the day's bonus is got.
	/// </summary>
	public static event Action OnGetReward;

	static string Today{
		get{
			return DateTime.Now.ToString("yyyy-MM-dd");
		}
	}

	public static bool HasGotAdsReward(){
		return PlayerPrefs.GetString(gotDayKey, "") == Today;
	}

	/// <summary>
	/// The daily panel's reward ad (WatchADsGetRewardNoWait.OnReward) calls this: today's bonus is
	/// got, once a day.
	/// </summary>
	public void GetAdsReward(){
		if(HasGotAdsReward()){
			return;
		}
		PlayerPrefs.SetString(gotDayKey, Today);
		if(OnGetReward != null){
			OnGetReward();
		}
	}
}
