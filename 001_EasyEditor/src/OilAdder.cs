using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fuel system, kept across scenes. The tank (PlayerPrefs key oilKey) starts full at
/// UserData.MaxOil and, while not full, gains addOilPersent of MaxOil every addOilTime seconds of
/// unscaled time, so it refills in a paused game too. A real-money purchase sets realMoneyBuy_Oil
/// until futureTime_24Hour_Oil (seconds as DayOfYear * 86400 plus seconds of the day); the flag
/// clears when that time has passed. "CheckBuyState" is posted whenever the bought or full state
/// changes, and once after postOnBuyOil is set.
/// </summary>
public class OilAdder : MonoBehaviour {

	public string oilKey = "Oil";
	public string realMoneyBuy_Oil = "realMoneyBuy_Oil";
	public string futureTime_24Hour_Oil = "futureTime_24Hour_Oil";
	public float addOilTime = 300f;
	public float addOilPersent = 10f;
	/// <summary>
	/// Seconds until the next refill step; held at addOilTime while the tank is full.
	/// </summary>
	public float remainAddoilTime;
	/// <summary>
	/// Set by the oil canvas when it closes; the next Update posts "CheckBuyState" and clears it.
	/// </summary>
	public bool postOnBuyOil;

	static OilAdder sington;
	bool lastFull;
	bool lastBought;

	/// <summary>
	/// The one in the scene, or a new one when there is none.
	/// </summary>
	public static OilAdder GetSington(){
		if(sington == null){
			sington = FindObjectOfType<OilAdder>();
		}
		if(sington == null){
			sington = new GameObject("OilAdder").AddComponent<OilAdder>();
		}
		return sington;
	}

	void Awake(){
		if(sington != null && sington != this){
			Destroy(gameObject);
			return;
		}
		sington = this;
		DontDestroyOnLoad(gameObject);
		remainAddoilTime = addOilTime;
		lastFull = OilIsFull();
		lastBought = IsBought();
	}

	void Update(){
		if(OilIsFull()){
			remainAddoilTime = addOilTime;
		}else{
			remainAddoilTime -= Time.unscaledDeltaTime;
			if(remainAddoilTime <= 0){
				remainAddoilTime = addOilTime;
				WatchADsdPlayerLife(addOilPersent);
			}
		}
		if(IsBought() && RemainTime_24Hour <= 0){
			PlayerPrefs.SetInt(realMoneyBuy_Oil, 0);
		}
		bool full = OilIsFull();
		bool bought = IsBought();
		if(postOnBuyOil || full != lastFull || bought != lastBought){
			postOnBuyOil = false;
			lastFull = full;
			lastBought = bought;
			NotificationCenter.DefaultCenter.PostNotification(this, "CheckBuyState");
		}
	}

	float MaxOil(){
		return Main.Sington().GetUserData().MaxOil;
	}

	bool IsBought(){
		return PlayerPrefs.GetInt(realMoneyBuy_Oil) == 1;
	}

	public bool OilIsFull(){
		return PlayerPrefs.GetFloat(oilKey, MaxOil()) >= MaxOil();
	}

	/// <summary>
	/// Adds persent of MaxOil, never beyond MaxOil; 100 or more fills the tank.
	/// </summary>
	public void WatchADsdPlayerLife(float persent){
		float oil = PlayerPrefs.GetFloat(oilKey, MaxOil()) + MaxOil() * persent / 100f;
		PlayerPrefs.SetFloat(oilKey, Mathf.Min(oil, MaxOil()));
	}

	/// <summary>
	/// Seconds left of the bought period, 0 when nothing is bought.
	/// </summary>
	public float RemainTime_24Hour{
		get{
			double endTime;
			if(!IsBought() || !double.TryParse(PlayerPrefs.GetString(futureTime_24Hour_Oil), out endTime)){
				return 0;
			}
			double now = DateTime.Now.DayOfYear * 86400 + DateTime.Now.TimeOfDay.TotalSeconds;
			return Mathf.Max(0, (float)(endTime - now));
		}
	}

	/// <summary>
	/// Under an hour it shows mm:ss, e.g. 125 s gives "02:05"; otherwise hh:mm:ss, e.g. "23:59:59".
	/// </summary>
	public void SetTime(Text text, float time){
		if(text == null){
			return;
		}
		TimeSpan t = TimeSpan.FromSeconds(Mathf.Max(0, time));
		if(time < 3600){
			text.text = t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
		}else{
			text.text = ((int)t.TotalHours).ToString("00") + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
		}
	}
}
