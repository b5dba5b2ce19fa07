/*
 * Keeps a reward-ad button's look in step with whether the SDK reports a rewarded ad ready, and
 * passes clicks and ad completion to callbacks that other scripts set. Update polls
 * IsRewardAdReady every frame into adStateFlag and calls SetAdState only when the result differs
 * from preAdStateFalg, which SetAdState then updates. OnClickWatchVideo picks the available or
 * unavailable callbacks from the last polled flag, and OnRewardAdCompleted fires the finish
 * callbacks. Each event has a plain Action and one that receives this button, and they are invoked
 * in that order.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class RewardWatchAdButton : ZallalinComponent {

    public bool adStateFlag = false;

    /// <summary>
    /// Starts true, but Awake's SetAdState copies adStateFlag into it, so the first Update redraws
    /// only if the SDK's answer differs from that.
    /// </summary>
    public bool preAdStateFalg = true;

    public Text adStateAvailableText;

    public Text adStateNoAvailableText;

    public Image adStateImage;

    public Sprite availableSprite;

    public Sprite noAvailableSprite;

    public bool showNoVailableAdDialog = true;

    public Action availableAction;

    public Action noAvailableAction;

    public Action finishWatchAdAction;

    public Action<RewardWatchAdButton> availableActionButton;

    public Action<RewardWatchAdButton> noAvailableActionButton;

    public Action<RewardWatchAdButton> finishWatchAdActionButton;

    public GameObject noad_dialog;

    public GameObject imgAnimation;

    void Awake()
    {
        // Runs before any Update poll, so the button first shows the look for the serialized
        // adStateFlag, which is false by default.
        SetAdState();
    }

    void Update()
    {
        adStateFlag = ZallalinSDK.Instance().IsRewardAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (adStateNoAvailableText != null)
        {
            adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
        }
        if (adStateAvailableText != null)
        {
            adStateAvailableText.gameObject.SetActive(adStateFlag);
        }
        if (adStateImage != null)
        {
            if (adStateFlag)
            {
                adStateImage.sprite = availableSprite;
                if(imgAnimation != null)
                {
                    imgAnimation.SetActive(true);
                }
            }
            else
            {
                adStateImage.sprite = noAvailableSprite;
                if (imgAnimation != null)
                {
                    imgAnimation.SetActive(false);
                }
            }            
        }
        // Recording the state just drawn stops Update from redrawing on every frame.
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        // Uses the flag from the last Update poll, not a fresh SDK query.
        if (adStateFlag)
        {
            if (availableAction != null)
            {
                availableAction();
            }
            if (availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            if (noAvailableAction != null)
            {
                noAvailableAction();
            }
            if (noAvailableActionButton != null)
            {
                noAvailableActionButton(this);
            }
            // With showNoVailableAdDialog off, only the callbacks run and noad_dialog stays
            // hidden.
            if (showNoVailableAdDialog)
            {
                OnClickNoAvailableVideo();
            }

        }
    }

    public void OnClickNoAvailableVideo()
    {
        if (this.noad_dialog != null)
            this.noad_dialog.gameObject.SetActive(true);
    }

    public override void OnRewardAdCompleted()
    {
        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
        if (finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }
}
