/*
 * Runs the cover menu. It shows saved mixer and music volumes on the toggles, shows the social
 * panel on first launch, and sends Play to level 1 on the first run or to the garage afterwards.
 * Free mode is gated by ModeInfo's unlock check. When it is locked, an unlock panel offers a
 * rewarded ad or a purchase; both reach UnlockFreeMode through the overridden SDK callbacks, which
 * writes the unlock flag and refreshes the lock overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : ZallalinComponent {

	public Toggle music;
	public Toggle sound;
	bool isSettingOpen;
	public string key;

	public GameObject lockedFreeMode;

	/// <summary>
	/// Tracks the social panel for ToggleSocial; it starts hidden and becomes false when first
	/// launch shows the panel.
	/// </summary>
	public bool isHide=true;

	void Start()
	{
		if (ZallalinSDK.Instance ().TotalPurchaseCount () != 0) {
		}

		CheckFreeMode ();
				UITween.ShowTween ("Cover");

		// The toggles are only switched off here, when a saved volume is 0; otherwise they keep
		// their scene state.
		if (DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume == 0) {
						sound.isOn = false;
				}
		if (DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume == 0) {
			music.isOn = false;
	}

		UITween.SetTweenHide ("Social");
		// The FirstOpen pref persists, so the social panel opens by itself once per install.
		if (UnityEngine.PlayerPrefs.GetInt ("FirstOpen", 0) == 0) {
			isHide = false;
			UnityEngine.PlayerPrefs.SetInt("FirstOpen",1);
			UITween.ShowTween("Social");
		}

		// The result is discarded; the call is made for what fetching the singleton does.
		Main.Sington ();



	}


	/// <summary>
	/// Maps the toggle to volume 1 or 0; Start reads 0 as off.
	/// </summary>
	public void OnSound(bool ison)
	{
		if (ison) {
						DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume = 1;
				}
				else
				{
				DarkTonic.MasterAudio.PersistentAudioSettings.MixerVolume = 0;
				}
	}


	public void OnMusic(bool ison)
	{
		if (ison) {
			DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume = 1;
			
		}
		else
		{
			DarkTonic.MasterAudio.PersistentAudioSettings.MusicVolume = 0;
		}
	}

	public void OnSetting()
	{
		if (!isSettingOpen) {
			isSettingOpen=true;
			UITween.ShowTween("Setting");
		} else {
			isSettingOpen=false;
			UITween.HideTween("Setting");

		}
	}

	public void OnCloseSetting()
	{
		UITween.HideTween ("Setting");
	}

	public void OnHelp()
	{
		ChangeScene.StartChange("Help",2f);
	}

	/// <summary>
	/// Both branches clear the free-mode pref so Play starts a normal level. On the first run,
	/// FristTime is 0, and play goes straight into level 1, skipping the garage.
	/// </summary>
	public void OnPlayer()
	{
		if(UnityEngine.PlayerPrefs.GetInt("FristTime",0)==0)
		{
			UnityEngine.PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode,0);
			Main.Sington().GetUserData().nowlevel =1;
			Loading.LoadScene("ingame","Loading");
			UnityEngine.PlayerPrefs.SetInt("FristTime",1);
			Main.Sington().isfirstgame = false;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode,0);
			Loading.LoadScene("Garage","Loading");
			Main.Sington().isfirstgame = false;
		}
	}

	public void UnlockFreeMode()
	{
		UnityEngine.PlayerPrefs.SetInt(ModeInfo.GetSington ().FreeModeIsUnLock,1);
		CheckFreeMode ();
		UITween.SetTweenHide ("FreeMode");
	}

	public void OnFreeMode()
	{

		// When unlocked, the free-mode pref is set to 1 on the way to the garage. When locked, the
		// unlock panel is shown instead.
		if (ModeInfo.GetSington ().UnlockFreeMode ()) {

						Loading.LoadScene("Garage","Loading");
						UnityEngine.PlayerPrefs.SetInt (ModeInfo.GetSington ().IsFreeMode, 1);
				} else {
			                    UITween.ShowTween ("FreeMode");
					AnalyticsEvent.LogUnlockGameModeShowMenu("Free Mode");

				}

	}

	/// <summary>
	/// The click is logged here; success is logged only in the completion callback.
	/// </summary>
	public void OnWatchAdUnlockMode()
	{
		ZallalinSDK.Instance ().WatchRewardAd (this);
		AnalyticsEvent.LogUnlockGameModeClick ("Free Mode","ByWatch Ad");
	}

	public override void OnRewardAdCompleted ()
	{
		UnlockFreeMode ();
		AnalyticsEvent.LogUnlockGameModeSuccess ("Free Mode","ByWatch Ad");
	}

	public void OnrealMoneyBy()
	{
		ZallalinSDK.Instance ().BillItem (this,key);
		AnalyticsEvent.LogUnlockGameModeClick ("Free Mode","ByDollar");
	}

	public override void BuySucceeded ()
	{
		UnlockFreeMode ();
		AnalyticsEvent.LogUnlockGameModeSuccess ("Free Mode","ByDollar");
	}

	public void CheckFreeMode()
	{
		if (ModeInfo.GetSington().UnlockFreeMode()) {
						lockedFreeMode.SetActive (false);
				} else {
						lockedFreeMode.SetActive (true);
				}
	}

	public void ToggleSocial()
	{
		// Flips between showing and hiding the social panel, keeping isHide in step.
		if (isHide) {
						UITween.ShowTween("Social");
						isHide=false;
				}
				else
				{
			UITween.HideTween("Social");
			isHide = true;
				}
	}


}
