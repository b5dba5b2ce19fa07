/*
 * Runs a rewarded-video test panel. Each frame it shows whether the SDK reports a reward ad as
 * ready. The click handler requests the ad with this component as the target, and the
 * OnRewardAdCompleted override appends a line to the log text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchUnityVideoAdItem : ZallalinComponent
{
    public Text testInfoText;

    public Text rewardVideoReadyInfo;

    void Update()
    {
        if (rewardVideoReadyInfo != null)
        {
            rewardVideoReadyInfo.text = "IsRewardAdReady : " + ZallalinSDK.Instance().IsRewardAdReady();
        }
    }

    public void OnClickWatchVideo()
    {
        string testInfo = gameObject.name + "-> OnClickWatchVideo";
        if (testInfoText != null)
        {
            // Uses += so the text builds up a running log rather than being replaced.
            testInfoText.text += "\n" + testInfo;
        }
        ZallalinSDK.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        string testInfo = gameObject.name + "-> OnRewardAdCompleted";
        if (testInfoText != null)
        {
            testInfoText.text += "\n" + testInfo;
        }
        Debug.Log(testInfo);
    }
}
