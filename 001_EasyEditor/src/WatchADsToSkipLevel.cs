/*
 * Hooks up a RewardWatchAdButton so that clicking it while an ad is ready plays the ad, and
 * finishing the ad skips to the next level.
 */
using UnityEngine;

public class WatchADsToSkipLevel : MonoBehaviour {

    public RewardWatchAdButton watchADToSkipLevel;

    void Start()
    {
        if (watchADToSkipLevel != null)
        {
            watchADToSkipLevel.finishWatchAdAction = SuccessSkipLevel;
            // Assigning replaces any callbacks set earlier on the same button.
            watchADToSkipLevel.availableActionButton = OnClickWatchVideo;
        }
    }

    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardAd(target);
    }

    public void SuccessSkipLevel()
    {
        // The next level is unlocked before nowlevel changes.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null)
        {
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
        }
        
        // With no next level the Cover scene loads; otherwise nowlevel moves up by one,
        // TimeManager.scale is reset to 1 and the current scene reloads.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover","Loading");
        }
        else
        {
            Main.Sington().GetUserData().nowlevel = Main.Sington().GetUserData().nowlevel + 1;
            TimeManager.scale = 1;
            Loading.LoadScene(Application.loadedLevelName, "Loading");
        }
    }
}
