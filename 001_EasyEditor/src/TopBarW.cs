/*
 * Top bar widget whose toggle buttons open panels through WidgetManager. Awake wires the click
 * listeners and sets the static instance. Start clears selection, subscribes to notifications and
 * the daily reward event, and refreshes the daily button light. A dialog button's first click
 * replaces the top widget with its panel and marks the button chosen; a second click goes back.
 * 0.6 s after each click, ChechTweenOverButtonState clears selection if the top widget's object
 * has gone inactive.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class TopBarW : milaTor.Widget.Widget {

    /// <summary>
    /// WidgetConflictTopBar checks this for null to choose its layout.
    /// </summary>
    public static TopBarW instance;

    public ThreeStateButton dailyButton;
    public ThreeStateButton dailySpinButton;
	public ThreeStateButton outletsButton;
	public ThreeStateButton firstPuechaseButton;
	public ThreeStateButton settingButton;
	public Button cashButton;

	protected override void Awake(){
        AddListener(dailyButton, OnDailyClick);
        AddListener(dailySpinButton, OnDailySpinClick);
        AddListener(outletsButton, OnOutlestClick);
		AddListener(firstPuechaseButton, OnFirstPuechaseClick);
		AddListener(settingButton, OnSettingClick);
		AddListener(cashButton, OnCashClick);
        instance = this;
	}

	void Start () {
		SetAllUnchoosed();
        // MainBackButton.OnBackAction posts SetAllUnchoosed, so any back action clears the bar's
        // chosen state.
        NotificationCenter.DefaultCenter.AddObserver(this,"SetAllUnchoosed");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshRedPointSymbol");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshDailySpinButton");
        // The handler is held by a static event, which keeps a delegate to this instance until
        // OnDestroy removes it.
        DailyBonusControl.OnGetReward += FreshRedPointSymbol;
        FreshDailyLightState();
        FreshDailySpinButton();
    }

    void Update() {

    }

    public void FreshDailySpinButton() {
    }

    public void FreshDailyLightState() {
        // The light is on while the ads reward has not yet been collected.
        ThreeStateButton.SetLight(dailyButton, !DailyBonusControl.HasGotAdsReward());
    }

    public void FreshRedPointSymbol() {
        // Waits 3 seconds before re-reading the reward state.
        DOVirtual.DelayedCall(3, delegate {
            FreshDailyLightState();
        });
    }

    public void OnBack(){
		SetAllUnchoosed();
        // Guarded so an empty stack is never popped.
        if (WidgetManager.Instance.nowStackSize >= 1) {
            WidgetManager.Instance.Pop();
        }
	}

	/// <summary>
	/// Removes exactly the listeners added in Awake, and the reward handler added in Start.
	/// </summary>
	void OnDestroy(){
        RemoveListener(dailyButton, OnDailyClick);
        RemoveListener(dailySpinButton, OnDailySpinClick);
        RemoveListener(outletsButton, OnOutlestClick);
        RemoveListener(firstPuechaseButton, OnFirstPuechaseClick);
		RemoveListener(settingButton, OnSettingClick);
		RemoveListener(cashButton, OnCashClick);
        DailyBonusControl.OnGetReward -= FreshRedPointSymbol;
        DestroyWidget();
	}
    
    void OnShopClick() {
        SetAllUnchoosed();
        WidgetManager.Instance.Push(WidgetName.ShopPanle,true,true);
    }

    public void OnCashClick() {
        OnShopClick();
    }

    public void OnDailyClick() {
        WidgetDialogButtonClick(dailyButton, WidgetName.DailyPanel);
    }

    public void OnDailySpinClick() {
        WidgetDialogButtonClick(dailySpinButton, WidgetName.SpinPrizeWheelPanel);
    }

	public void OnSettingClick(){
        WidgetDialogButtonClick(settingButton, WidgetName.SettingPanel, "SettingButton");
	}

	public void OnFirstPuechaseClick(){
        WidgetDialogButtonClick(firstPuechaseButton, WidgetName.FirstPurchasePanel);
	}

    public void OnOutlestClick() {
        WidgetDialogButtonClick(outletsButton, WidgetName.OutletsPanel);
    }

    /// <summary>
    /// A null button returns early, so no state check is scheduled. The optional tweenName is shown
    /// on open and hidden on close.
    /// </summary>
    public void WidgetDialogButtonClick(ThreeStateButton dialogButton, WidgetName id ,string tweenName = "") {
        if (dialogButton == null) {
            return;
        }
        if (!dialogButton.choosed) {
            // Pops the current top first, so the new panel replaces it instead of stacking over
            // it.
            if (WidgetManager.Instance.nowStackSize > 0) {
                WidgetManager.Instance.Pop();
            }
            WidgetManager.Instance.Push(id,true,true);
            // Clearing every button before choosing this one leaves exactly one button marked
            // chosen.
            SetAllUnchoosed();
            dialogButton.SetChoosed(true);
            if (!string.IsNullOrEmpty(tweenName)) {
                UITween.ShowTween(tweenName);
            }
        } else {
            OnBack();
            if (!string.IsNullOrEmpty(tweenName)) {
                UITween.HideTween(tweenName);
            }
        }
        // Invoke locates the method by its name string, so renaming ChechTweenOverButtonState
        // breaks this call without a compile error.
        Invoke("ChechTweenOverButtonState", 0.6f);
    }

    public void SetAllUnchoosed() {
        // cashButton is a plain Button with no chosen state, so it is not included.
        ThreeStateButton.SetChoosed(false, dailyButton, dailySpinButton, settingButton, firstPuechaseButton, outletsButton);
    }

    /// <summary>
    /// Checks whether the top widget's object is inactive after the delay. If so, it marks that
    /// widget as popped via SetPopOver and clears all buttons, so no button stays chosen for a
    /// hidden panel.
    /// </summary>
    public void ChechTweenOverButtonState() {
        if (WidgetManager.Instance.nowStackSize >= 1) {
           if (!WidgetManager.Instance.GetTopWidget().gameObject.activeSelf) {
                WidgetManager.Instance.SetPopOver(WidgetManager.Instance.GetTopWidget().Id);
                SetAllUnchoosed();
           }
        }
    }

    /// <summary>
    /// Unassigned inspector fields are skipped: a null ThreeStateButton or a null inner _button
    /// adds nothing.
    /// </summary>
    public static void AddListener(ThreeStateButton item, UnityAction action) {
        if (item != null) {
            AddListener(item._button, action);
        }
    }

    public static void AddListener(Button item, UnityAction action) {
        if (item != null) {
            item.onClick.AddListener(action);
        }
    }

    public static void RemoveListener(ThreeStateButton item, UnityAction action) {
        if (item != null) {
            RemoveListener(item._button, action);
        }
    }

    public static void RemoveListener(Button item, UnityAction action) {
        if (item != null) {
            item.onClick.RemoveListener(action);
        }
    }
}
