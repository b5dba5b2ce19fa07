/*
 * Shows a watch-ad button or a fallback button depending on whether the SDK reports a rewarded ad
 * ready, and invokes OnReward when the ad completes. Start sets the initial visibility. Update
 * polls readiness while nowAdState is false. OnWatchVideo passes this component to the SDK, which
 * calls OnRewardAdCompleted back on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchADsGetRewardNoWait : ZallalinComponent
{
    public string keyWord = string.Empty;
    public bool isUseAnalytics;
    public string key;
    [Header("观看广告的按钮.")]
    public Button watchAdButton;
    [Header("没广告的按钮.")]
    public Button noAdButton;
    public WatchAdEvent OnReward = new WatchAdEvent();

    bool nowAdState;

    float keepTime;

    void Start()
    {
       watchAdButton.gameObject.AddComponent<WatchAdGetRewardButtonEffect>();
       noAdButton.gameObject.AddComponent<WatchAdGetRewardButtonEffect>().IsAnimate = false;

        watchAdButton.onClick.AddListener(OnWatchVideo);
        
        nowAdState = ZallalinSDK.Instance().IsRewardAdReady();

       

        if (nowAdState)
        {
            watchAdButton.gameObject.SetActive(true);
            noAdButton.gameObject.SetActive(false);
        }
        else
        {
            watchAdButton.gameObject.SetActive(false);
            noAdButton.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        // Once nowAdState is true, polling stops until a completed ad clears it, so the watch
        // button stays shown even if readiness later drops.
        if (!nowAdState)
        {
            if (ZallalinSDK.Instance().IsRewardAdReady())
            {
                  nowAdState = true;
                watchAdButton.gameObject.SetActive(true);
            noAdButton.gameObject.SetActive(false);
            }
            else
            {
                  watchAdButton.gameObject.SetActive(false);
            noAdButton.gameObject.SetActive(true);
            }
        }
        // keepTime counts down 0.5 s after each reward and guards OnRewardAdCompleted against
        // repeated callbacks.
        if (keepTime > 0)
        {
            keepTime -= Time.deltaTime;
        }

    }

    public void OnWatchVideo()
    {
        ZallalinSDK.Instance().WatchRewardAd(this);
        AnalyticsEvent.CheckLogEvent(isUseAnalytics, () => {
            AnalyticsEvent.LogItemClickEvent(key);
        });
 
    }

    public override void OnRewardAdCompleted()
    {
        // A second completion within the window returns early with no payout or log; callbacks 0.2
        // s apart reward only once.
        if (keepTime > 0)
        {
            return;
        }
       
        keepTime = 0.5f;
        nowAdState = false;
        watchAdButton.gameObject.SetActive(false);
        noAdButton.gameObject.SetActive(true);
        if (OnReward != null)
        {
            OnReward.Invoke();
           
        }
        AnalyticsEvent.CheckLogEvent(isUseAnalytics, () => {
            AnalyticsEvent.LogItemSuccessEvent(key);
        });
        
    }
    
    [System.Serializable]
    public class WatchAdEvent : UnityEngine.Events.UnityEvent
	{

	}
}
