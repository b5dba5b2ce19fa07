/*
 * Cycles a special-offer panel between a hidden wait and a shown period, with both end times saved
 * in PlayerPrefs so the cycle carries on across sessions. SpecialOfferShowFlag selects the phase.
 * While it is 0, Update hides the panel and shows the time left until lastRemainTime; when that
 * time is reached it sets the flag to 1 and saves new end times. While it is 1, Update shows the
 * panel and counts down to futureTime_30min, then sets the flag back to 0. The panel is hidden by
 * scaling its transform to zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferTime : MonoBehaviour
{
    /// <summary>
    /// Times are stored as seconds since the year 1, so a wait keeps its length across a new
    /// year.
    /// </summary>
    private double _lastRemainTime;
    /// <summary>
    /// This is the PlayerPrefs key of the wait end, not the time itself.
    /// </summary>
    private string lastRemainTime = "lastRemainTime";

    private double futureTime_24Hour;
    private string futureTime_30min = "futureTime_30min";


    private string SpecialOfferShowFlag = "SpecialOfferShowFlag";

    public Text remainTime;
    public Text remainTime2;
    public Text remainShowTime;

    public GameObject special;
    
    public float waitTime = 60 * 60f;
    public float showTime = 60 * 30f;

    private void Start()
    {
        special.GetComponent<UITween>().SetHide();
        hideSpecialOffer();
        // On first run, the wait ends waitTime from now (one hour by default) and the show end is
        // set showTime ahead.
        if (PlayerPrefs.GetInt("fristStart_SpecialOffer", 0) == 0)
        {
            PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
            PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
            //初始化时间
            PlayerPrefs.SetString(lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds+waitTime).ToString());
            PlayerPrefs.SetString(futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString());
        }
        // Only the wait end is cached; in the show phase the show end is read and parsed from
        // PlayerPrefs on every frame.
        _lastRemainTime = double.Parse(PlayerPrefs.GetString(lastRemainTime));
    }

    void Update()
    {
        if (CanUpdateTime())
        {
            hideSpecialOffer();
            var time = _lastRemainTime - (DateTime.Now - DateTime.MinValue).TotalSeconds;

            if(remainShowTime != null)
            {
                SetTime(remainShowTime, (float)(time));
            }
            
            if (time <= 0)
            {
                PlayerPrefs.SetInt(SpecialOfferShowFlag, 1);
                // The next wait end is set showTime plus waitTime ahead, so it counts from the end
                // of the coming show: with the defaults, 1800 + 3600 = 5400 s.
                PlayerPrefs.SetString(lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime + waitTime).ToString());
                _lastRemainTime = double.Parse(PlayerPrefs.GetString(lastRemainTime));
                PlayerPrefs.SetString(futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString());
            }
        }
        else
        {
            showSpecialOffer();
            var time = double.Parse(PlayerPrefs.GetString(futureTime_30min)) - (DateTime.Now - DateTime.MinValue).TotalSeconds;

            SetTime(remainTime, (float)time);
            SetTime(remainTime2, (float)time);

            // Going back to flag 0 keeps the lastRemainTime set when the show began, so the next
            // wait lasts about waitTime.
            if (time <= 0)
            {
                PlayerPrefs.SetInt(SpecialOfferShowFlag , 0);
                hideSpecialOffer();
            }
        }

    }


    public void OnShow()
    {
        special.GetComponent<UITween>().ShowAllThisName();
        AnalyticsEvent.LogItemShowMenuEvent("Special offer");
    }

    public void OnClose()
    {
        special.GetComponent<UITween>().HideAllThisName();
    }

    public bool CanUpdateTime()
    {
        // A missing flag reads as 0, which counts as the wait phase.
        if (PlayerPrefs.GetInt(SpecialOfferShowFlag) == 1)
        {
            return false;
        }
        return true;
    }

    public void showSpecialOffer()
    {
        if (transform.localScale != Vector3.one)
        {
            transform.localScale = Vector3.one;
        }
    }

    public void hideSpecialOffer()
    {
        // OnClose runs only on the change to zero scale, so the tween hide is not repeated on
        // every frame of the wait phase.
        if (transform.localScale != Vector3.zero)
        {
            transform.localScale = Vector3.zero;
            OnClose();
        }
    }

    public void SetTime(Text text , float time)
    {
        // Under an hour the text is mm:ss, for example 125.7 s gives 02:05, and a time just below
        // zero such as -0.5 gives 00:00; from an hour up it is hh:mm:ss, for example 5400 s gives
        // 01:30:00.
        if (time < 3600)
        {
            int timeMin_minte = (int)(time / 60);
            int timeMin_second = (int)(time - timeMin_minte * 60);
            text.text = timeMin_minte.ToString("00") + ":" + timeMin_second.ToString("00");
        }
        else
        {
            TimeSpan t = TimeSpan.FromSeconds(time);
            // TimeSpan.Hours ranges from 0 to 23, so whole days are not shown.
            text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        }
    }

}
