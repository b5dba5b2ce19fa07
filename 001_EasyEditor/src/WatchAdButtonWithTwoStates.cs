/*
 * Toggles an "available" and a "not available" object to match rewarded-ad readiness, and routes
 * clicks either to the ad or to onNoAvailable. Update polls readiness into adStateFlag each frame.
 * SetAdState records what it applied in preAdStateFalg, so objects are toggled only on change.
 * Awake applies the serialized adStateFlag before any poll.
 */
using UnityEngine;

public class WatchAdButtonWithTwoStates: ZallalinComponent
{
    public bool isUseAnalytics;
    public string key;

    public bool adStateFlag;
    public bool preAdStateFalg = true;
    public GameObject availableObject;
    public GameObject noAvailableObject;
    public WatchAdButton onNoAvailable = new WatchAdButton();
    public WatchAdButton OnReward = new WatchAdButton();

    private void Awake()
    {
        SetAdState();
    }

    private void Update()
    {
        CheckVidwoAdPreloadState();
    }

    [ContextMenu("CheckVidwoAdPreloadState")]
    public void CheckVidwoAdPreloadState()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardAdReady();
        // Comparing with the last applied state limits SetActive calls to frames where readiness
        // flips, e.g. false to true.
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (availableObject != null)
        { 
            availableObject.gameObject.SetActive(adStateFlag); 
        }
        if (noAvailableObject != null)
        { 
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {

        // Uses the flag from the latest poll rather than asking the SDK again.
        if (adStateFlag)
        {
            ZallalinSDK.Instance().WatchRewardAd(this);
            AnalyticsEvent.CheckLogEvent(isUseAnalytics, () => {
                AnalyticsEvent.LogItemClickEvent(key);
            });
        }
        else
        {
            if (onNoAvailable != null)
            {
                onNoAvailable.Invoke();
            }
        }
        
    }
    
    public override void OnRewardAdCompleted()
    {
		// Re-polls right after the reward so the objects switch in the same frame if readiness
		// changed.
		CheckVidwoAdPreloadState();
		
        if (OnReward != null)
        {
            OnReward.Invoke();
        }

        AnalyticsEvent.CheckLogEvent(isUseAnalytics, () => {
            AnalyticsEvent.LogItemSuccessEvent(key);
        });

    }
    
    public void OnNoAd()
    {
        InfoWindowsCtrl.AddNoAd();
    }
    
    [System.Serializable]
    public class WatchAdButton : UnityEngine.Events.UnityEvent
	{

	}
}
