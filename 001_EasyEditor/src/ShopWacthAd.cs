/*
 * Shop panel that grants coinCount coins for each completed rewarded ad and holds a countdown
 * after every third one. Start picks one of three UITween targets (WatchAd, NoAdToWatch, Wait)
 * from the saved CanWatch flag and ad readiness. Update shows WatchAd once an ad becomes ready,
 * and during a wait counts down in minutes until the saved end time passes. OnWatchVideo asks the
 * SDK to play an ad, and OnRewardAdCompleted adds the coins, saves a new end time and bumps the
 * CanWatchTimes counter in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopWacthAd : ZallalinComponent
{

    public int coinCount = 1000;
    public bool nowAdState;
    public bool wait;
    /// <summary>
    /// End of the countdown, in seconds since DateTime.MinValue, parsed from LastReTime.
    /// </summary>
    public Double lastTime;
    public Text text;

    void Start()
    {
        nowAdState = ZallalinSDK.Instance().IsRewardAdReady();
        // CanWatch defaults to 1. A value of 0 means a cooldown, whose end is saved in LastReTime
        // as seconds since the year 1, so it holds across a new year.
        if (PlayerPrefs.GetInt("CanWatch", 1) == 1)
        {
            if (nowAdState)
            {
                UITween.SetTweenTarget("WatchAd");
                UITween.SetTweenHide("NoAdToWatch");
                UITween.SetTweenHide("Wait");
            }
            else
            {
                UITween.SetTweenHide("WatchAd");
                UITween.SetTweenTarget("NoAdToWatch");
                UITween.SetTweenHide("Wait");
            }
        }
        else
        {
            // CanWatch is set to 0 only by OnRewardAdCompleted, after it has saved LastReTime, so
            // the value is there to parse.
            lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
            wait = true;
            UITween.SetTweenHide("WatchAd");
            UITween.SetTweenHide("NoAdToWatch");
            UITween.SetTweenTarget("Wait");
        }
    }

    void Update()
    {
        // Only the change from not ready to ready is handled here; nowAdState is cleared again
        // only when an ad completes.
        if (!nowAdState && ZallalinSDK.Instance().IsRewardAdReady())
        {
            nowAdState = true;
            if (!wait)
            {
                UITween.SetTweenTarget("WatchAd");
                UITween.SetTweenHide("NoAdToWatch");
                UITween.SetTweenHide("Wait");
            }
        }

        if (wait)
        {
            var time = lastTime - (DateTime.Now - DateTime.MinValue).TotalSeconds;
            // Remaining seconds are rounded up to whole minutes: 61 s shows 2 and 60 s shows 1.
            var timem = (int)Mathf.Ceil((float)time / 60);
            text.text = "" + timem;
            // Once the end time passes, CanWatch goes back to 1, so a later Start also skips the
            // wait.
            if (time <= 0)
            {
                wait = false;
                PlayerPrefs.SetInt("CanWatch", 1);
                if (nowAdState)
                {
                    UITween.SetTweenTarget("WatchAd");
                    UITween.SetTweenHide("NoAdToWatch");
                    UITween.SetTweenHide("Wait");
                }
                else
                {
                    UITween.SetTweenHide("WatchAd");
                    UITween.SetTweenTarget("NoAdToWatch");
                    UITween.SetTweenHide("Wait");
                }
            }
        }
    }

    public void OnWatchVideo()
    {
        ZallalinSDK.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        GoogleAnalyticsV4.instance.LogEvent("Watch Free Coin Ad", "Coin Count :" + coinCount.ToString() + " --> Time : " + Time.time, "money", 0);

        Debug.Log(gameObject.name + "OnRewardAdCompleted -> Add Coin Count :" + coinCount);
        ChangeCoin(coinCount);
        // Every completed ad saves an end time 600 seconds ahead, but only the third ad in a row
        // turns the countdown on.
        PlayerPrefs.SetString("LastReTime", ((DateTime.Now - DateTime.MinValue).TotalSeconds + 600).ToString());
        PlayerPrefs.SetInt("CanWatchTimes", PlayerPrefs.GetInt("CanWatchTimes", 0) + 1);
        // Example: the third ad brings CanWatchTimes to 3, so CanWatch becomes 0, the counter
        // resets to 0 and the ten-minute wait starts.
        if (PlayerPrefs.GetInt("CanWatchTimes", 0) >= 3)
        {
            PlayerPrefs.SetInt("CanWatch", 0);
            PlayerPrefs.SetInt("CanWatchTimes", 0);
            wait = true;
        }
        else
        {
            wait = false;
        }
        // Cleared so that Update shows WatchAd again only after the SDK reports a new ad ready.
        nowAdState = false;
        lastTime = double.Parse(PlayerPrefs.GetString("LastReTime"));
        UITween.SetTweenHide("WatchAd");
        UITween.SetTweenHide("NoAdToWatch");
        UITween.SetTweenTarget("Wait");
    }

    public void ChangeCoin(int count)
    {
        // Adds to the shared user data's money in memory; nothing here saves it.
        Main.Sington().GetUserData().money = Main.Sington().GetUserData().money + count;
    }
}
