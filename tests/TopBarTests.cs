using System.Reflection;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TopBarTests
{
	static ThreeStateButton Tab(string name, Transform bar)
	{
		var go = new GameObject(name, typeof(Button), typeof(Image));
		go.transform.SetParent(bar, false);
		new GameObject("RedPoint", typeof(Image)).transform.SetParent(go.transform, false);
		new GameObject("SelectedImage").transform.SetParent(go.transform, false);
		var b = go.AddComponent<ThreeStateButton>();
		b.Reset();
		return b;
	}

	[Fact]
	public void J11_TopBar()
	{
		Host.Reset();
		var dailyPanel = WidgetTests.Panel<DailyPanelW>(WidgetName.DailyPanel);
		WidgetTests.Panel<SettingPanelW>(WidgetName.SettingPanel);
		var shop = WidgetTests.Panel<WidgetConflictTopBar>(WidgetName.ShopPanle);
		Host.Build(() =>
		{
			// The daily panel's reward ad gets the day's bonus.
			var ad = Kit.Make<WatchADsGetRewardNoWait>("DailyAd", dailyPanel.transform);
			ad.watchAdButton = Kit.Make<Button>("Watch", ad.transform);
			ad.noAdButton = Kit.Make<Button>("NoAd", ad.transform);
			ad.OnReward.AddListener(dailyPanel.gameObject.AddComponent<DailyBonusControl>().GetAdsReward);
			shop.closeButton = new GameObject("Close");
			shop.closeButton.transform.SetParent(shop.transform, false);
			shop.panelRootAdjustTopAnchor = (RectTransform)shop.transform;
		});
		TopBarW bar = null;
		UITween gear = null;
		Host.Build(() =>
		{
			var canvas = new GameObject("Canvas", typeof(Canvas)).transform;
			bar = new GameObject("TopBar", typeof(RectTransform)).AddComponent<TopBarW>();
			bar.transform.SetParent(canvas, false);
			bar.dailyButton = Tab("Daily", bar.transform);
			bar.settingButton = Tab("Setting", bar.transform);
			bar.cashButton = new GameObject("Cash", typeof(Button)).GetComponent<Button>();
			gear = new GameObject("Gear", typeof(RectTransform)).AddComponent<UITween>();
			gear.transform.SetParent(canvas, false);
			gear.tweenType = UITween.UITweenType.uiScale;
			gear.tweenName = "SettingButton";
			gear.showTargetScale = Vector3.one;
		});
		Host.Frame();
		var stack = WidgetManager.Instance;
		ThreeStateButton daily = bar.dailyButton, setting = bar.settingButton;
		// The daily bonus is not got today: its red dot shows.
		Assert.True(daily.redPoint.gameObject.activeSelf);

		daily._button.onClick.Invoke();
		Assert.True(stack.CheckTopWidget(WidgetName.DailyPanel));
		Assert.True(daily.choosed && daily.selectedObj.activeSelf && !daily.GetComponent<Image>().enabled);

		// Another tab replaces the panel and the highlight, and shows its tween.
		setting._button.onClick.Invoke();
		Assert.Equal(1, stack.nowStackSize);
		Assert.True(stack.CheckTopWidget(WidgetName.SettingPanel));
		Assert.True(setting.choosed);
		Assert.False(daily.choosed);
		Host.Run(0.6f);
		Assert.Equal(Vector3.one, gear.transform.localScale);
		Assert.Equal(1, stack.nowStackSize);

		// Clicking the chosen tab closes its panel.
		setting._button.onClick.Invoke();
		Assert.Equal(0, stack.nowStackSize);
		Assert.False(setting.choosed);
		Assert.True(gear.isTweening);

		// The cash button opens the shop; the shop sees the top bar.
		daily._button.onClick.Invoke();
		bar.cashButton.onClick.Invoke();
		Assert.Equal(2, stack.nowStackSize);
		var shopPanel = (WidgetConflictTopBar)stack.GetTopWidget();
		Assert.False(shopPanel.closeButton.activeSelf);
		Assert.Equal(new Vector2(0, -80), shopPanel.panelRootAdjustTopAnchor.offsetMax);
		Assert.False(daily.choosed);

		daily.SetChoosed();
		NotificationCenter.DefaultCenter.PostNotification(null, "SetAllUnchoosed");
		Assert.False(daily.choosed);

		// A completed reward ad on the daily panel gets the day's bonus: the red dot goes three
		// seconds later. A second one the same day gets nothing.
		int got = 0;
		System.Action count = () => got++;
		DailyBonusControl.OnGetReward += count;
		var ad = stack.GetWidget(WidgetName.DailyPanel).gameObject.GetComponentInChildren<WatchADsGetRewardNoWait>(true);
		ZallalinSDK.Instance().CompleteRewardAdForTest(ad);
		Host.Run(2.9f);
		Assert.True(daily.redPoint.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(daily.redPoint.gameObject.activeSelf);
		ZallalinSDK.Instance().CompleteRewardAdForTest(ad);
		DailyBonusControl.OnGetReward -= count;
		Assert.Equal(1, got);

		// A top bar that is gone no longer hears the reward.
		Object.Destroy(bar.gameObject);
		Host.Frame();
		var heard = (System.Delegate)typeof(DailyBonusControl).GetField("OnGetReward", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.DoesNotContain(heard?.GetInvocationList() ?? new System.Delegate[0], d => ReferenceEquals(d.Target, bar));
	}

	[Fact]
	public void HiddenTopPanelIsMarkedPopped()
	{
		Host.Reset();
		WidgetTests.Panel<DailyPanelW>(WidgetName.DailyPanel);
		TopBarW bar = null;
		Host.Build(() =>
		{
			bar = new GameObject("TopBar").AddComponent<TopBarW>();
			bar.dailyButton = Tab("Daily", bar.transform);
		});
		Host.Frame();
		bar.dailyButton._button.onClick.Invoke();
		var panel = WidgetManager.Instance.GetTopWidget();
		// The panel closes itself (e.g. its own tween turned it off).
		panel.gameObject.SetActive(false);
		Host.Run(0.7f);
		Assert.Equal(0, WidgetManager.Instance.nowStackSize);
		Assert.False(bar.dailyButton.choosed);
		Assert.True(panel == null);
	}
}
