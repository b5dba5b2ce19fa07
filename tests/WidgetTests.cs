using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests
{
	// A panel prefab registered in Resources under its WidgetName key.
	internal static T Panel<T>(WidgetName id) where T : Widget
	{
		T w = null;
		Host.Build(() => { w = new GameObject(id.ToString(), typeof(RectTransform)).AddComponent<T>(); Host.Prefab(id.ToString(), w.gameObject); });
		return w;
	}


	[Fact]
	public void J10_PanelStack()
	{
		Host.Reset();
		Panel<DailyPanelW>(WidgetName.DailyPanel);
		Panel<SettingPanelW>(WidgetName.SettingPanel);
		WidgetButton daily = null, setting = null;
		WidgetPopAndCacheButton stash = null;
		var canvas = new GameObject("Canvas", typeof(Canvas));
		Host.Build(() =>
		{
			daily = new GameObject("Daily", typeof(Button)).AddComponent<WidgetButton>();
			setting = new GameObject("Setting", typeof(Button)).AddComponent<WidgetButton>();
			stash = new GameObject("Stash", typeof(Button)).AddComponent<WidgetPopAndCacheButton>();
			daily.Reset(); setting.Reset(); stash.Reset();
			setting.widgetData = new WidgetPushData(WidgetName.SettingPanel, false, true);
		});
		Host.Frame();
		var stack = WidgetManager.Instance;

		daily.button.onClick.Invoke();
		var dailyPanel = stack.GetTopWidget();
		Assert.Equal(WidgetName.DailyPanel, dailyPanel.Id);
		Assert.Same(canvas.transform, dailyPanel.transform.parent);

		// The setting panel keeps the daily one shown below it, but not interactable.
		setting.button.onClick.Invoke();
		Assert.Equal(2, stack.nowStackSize);
		Assert.True(dailyPanel.gameObject.activeSelf);
		Assert.False(dailyPanel.CanvasGroup.interactable);
		Assert.Same(dailyPanel, stack.GetWidget(1));
		Assert.Same(stack.GetTopWidget(), stack.GetWidget(WidgetName.SettingPanel));

		// The stash button stores the whole stack, bottom first, and restores it.
		stash.button.onClick.Invoke();
		Assert.Equal(0, stack.nowStackSize);
		Assert.Equal(2, WidgetPopAndCacheButton.cacheWidgetCount);
		Host.Frame();
		Assert.Null(GameObject.Find("DailyPanel"));
		stash.button.onClick.Invoke();
		Assert.Equal(0, WidgetPopAndCacheButton.cacheWidgetCount);
		Assert.Equal(WidgetName.SettingPanel, stack.GetTopWidget().Id);
		dailyPanel = stack.GetWidget(1);
		Assert.True(dailyPanel.gameObject.activeSelf);
		Assert.False(dailyPanel.CanvasGroup.interactable);

		// A widget button on top pops its panel; the one below is interactable again.
		int hidden = 0;
		dailyPanel.OnHide.AddListener(() => hidden++);
		setting.button.onClick.Invoke();
		Assert.Equal(1, stack.nowStackSize);
		Assert.True(dailyPanel.CanvasGroup.interactable);
		// Pushing over without lastActive hides the daily panel and raises its OnHide.
		new WidgetPushData(WidgetName.SettingPanel).Push();
		Assert.False(dailyPanel.gameObject.activeSelf);
		Assert.Equal(1, hidden);
		stack.Pop();
		Assert.True(dailyPanel.gameObject.activeSelf);
		daily.button.onClick.Invoke();
		Assert.Equal(0, stack.nowStackSize);
		Assert.Equal(2, hidden);
		Host.Frame();
		Assert.Equal(0, canvas.transform.childCount);
	}

	[Fact]
	public void PopTweenPopOverAndMissingPanel()
	{
		Host.Reset();
		var shop = Panel<DailyPanelW>(WidgetName.ShopPanle);
		Host.Build(() =>
		{
			var t = shop.gameObject.AddComponent<UITween>();
			t.tweenType = UITween.UITweenType.uiScale;
			t.showTargetScale = Vector3.one;
		});
		Panel<SettingPanelW>(WidgetName.SettingPanel);
		var stack = WidgetManager.Instance;
		var w = stack.Push(WidgetName.ShopPanle);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, w.transform.localScale);
		// The pop leaves the stack at once; the panel goes when its hide tween ends.
		stack.Pop();
		Assert.Equal(0, stack.nowStackSize);
		Host.Run(0.25f);
		Assert.True(w != null && w.gameObject.activeSelf);
		Host.Run(0.3f);
		Assert.True(w == null);

		// A panel that hid itself is marked as popped; the one below comes back.
		var under = stack.Push(WidgetName.SettingPanel);
		var top = stack.Push(WidgetName.ShopPanle, false);
		Assert.False(under.gameObject.activeSelf);
		top.gameObject.SetActive(false);
		stack.SetPopOver(WidgetName.ShopPanle);
		Assert.Same(under, stack.GetTopWidget());
		Assert.True(under.gameObject.activeSelf);
		Assert.Null(stack.GetWidget(WidgetName.ShopPanle));

		// No prefab under the key: an error and no panel.
		Assert.Null(stack.Push(WidgetName.OutletsPanel));
		Assert.Contains(Host.Logs, l => l.Contains("OutletsPanel"));
		Assert.Equal(1, stack.nowStackSize);
		Assert.Equal("SettingPanel, True, False, False, True", new WidgetPushData(WidgetName.SettingPanel, true, false, false, true).ToString());

		// A pop within the lower panel's hide tween shows it again for good.
		var lower = stack.Push(WidgetName.ShopPanle);
		Host.Run(0.5f);
		stack.Push(WidgetName.SettingPanel);
		stack.Pop();
		Host.Run(0.5f);
		Assert.True(lower.gameObject.activeSelf);
		Assert.Same(lower, stack.GetTopWidget());
	}

	[Fact]
	public void J05_BackButton()
	{
		Host.Reset();
		Panel<DailyPanelW>(WidgetName.DailyPanel);
		MainBackButton back = null;
		LevelAndScenePanelControl levels = null;
		Host.Scene("Menu", () =>
		{
			back = new GameObject("Back", typeof(Button)).AddComponent<MainBackButton>();
			back.backButton = back.GetComponent<Button>();
			levels = new GameObject("Levels").AddComponent<LevelAndScenePanelControl>();
		});
		Host.Scene("Loading", () => new GameObject("Canvas", typeof(Canvas)));
		Application.LoadLevel("Menu");
		Host.Frame();
		var stack = WidgetManager.Instance;

		// Stashed panels come back first, then the top panel is popped.
		stack.Push(WidgetName.DailyPanel);
		WidgetPopAndCacheButton.CacheWidgets();
		back.backButton.onClick.Invoke();
		Assert.Equal(1, stack.nowStackSize);
		Host.Run(1.1f);
		back.backButton.onClick.Invoke();
		Assert.Equal(0, stack.nowStackSize);
		// A second click within a second is ignored.
		back.backButton.onClick.Invoke();
		Assert.True(levels.isShow);
		Assert.Contains("Ignore Double Click", Host.Logs[Host.Logs.Count - 1]);
		Host.Run(1.1f);
		back.backButton.onClick.Invoke();
		Assert.False(levels.isShow);
		Assert.False(levels.gameObject.activeSelf);
		// Opened again, the level panel is hidden again first.
		levels.gameObject.SetActive(true);
		Host.Run(1.1f);
		back.backButton.onClick.Invoke();
		Assert.False(levels.gameObject.activeSelf);
		// Nothing else to close: the back scene is loaded through the loading scene.
		Host.Run(1.1f);
		back.backButton.onClick.Invoke();
		Host.Run(2.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Cover", Loading.loadName);
		// Panels go under the new scene's canvas, not the fader's kept one, and die with the scene.
		var panel = WidgetManager.Instance.Push(WidgetName.DailyPanel);
		Assert.Equal("Canvas", panel.transform.parent.name);
		Application.LoadLevel("Menu");
		Host.Frame();
		Assert.True(panel == null);
	}
}
