using System;
using UnityEngine;

/// <summary>
/// The daily bonus got by watching an ad, once a day. The day it was got is kept in PlayerPrefs, so
/// the top bar's red dot shows until the bonus of the day is got.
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
	/// The finish action of the panel's reward ad: marks the day's bonus as got. A second call on
	/// the same day does nothing.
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
