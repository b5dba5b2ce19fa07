using System.Linq;
using DG.Tweening;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Kind = milaTor.Widget.UITween.UITweenType;

public class UITweenTests
{
	static UITween Tween(GameObject go, Kind kind, string name)
	{
		var t = go.AddComponent<UITween>();
		t.tweenType = kind;
		t.tweenName = name;
		return t;
	}

	[Fact]
	public void J12_NamedTweens()
	{
		Host.Reset();
		UITween slide = null, fade = null, pop = null;
		GameObject panel = null, content = null;
		Host.Build(() =>
		{
			var canvas = new GameObject("Canvas", typeof(Canvas));
			panel = new GameObject("Panel", typeof(RectTransform), typeof(CanvasGroup));
			panel.transform.SetParent(canvas.transform, false);
			slide = Tween(panel, Kind.uiPosition, "J12Slide");
			slide.showStartPosition = new Vector3(0, -200, 0);
			slide.hidePosition = new Vector3(0, 300, 0);
			content = new GameObject("Content", typeof(Image));
			content.transform.SetParent(panel.transform, false);
			slide.rootTarget = content;
			slide.isHide = true;
			slide.useTweenOverCall = true;
			slide.ShowOverNextIDToPlayer = "J12Fade";
			var icon = new GameObject("Icon", typeof(Image));
			icon.transform.SetParent(panel.transform, false);
			fade = Tween(icon, Kind.uiColor, "J12Fade");
			fade.showStartColor = Color.clear;
			fade.showTargetColor = Color.red;
			var badge = new GameObject("Badge", typeof(RectTransform));
			badge.transform.SetParent(canvas.transform, false);
			pop = Tween(badge, Kind.uiScale, "J12Pop");
			pop.showTargetScale = Vector3.one;
			pop.showEase = Ease.OutBack;
			pop.autoPlay = true;
		});
		// The root starts hidden; tweens ignore the time scale by default, so a paused game still
		// plays them.
		Assert.False(content.activeSelf);
		Time.timeScale = 0;
		int started = 0, over = 0;
		slide.TweenStartEvent.AddListener(() => started++);
		slide.TweenOverEvent.AddListener(() => over++);
		Host.Frame();
		Assert.True(pop.isTweening);

		UITween.ShowTween("J12Slide");
		Assert.True(content.activeSelf);
		Assert.Equal(new Vector3(0, -200, 0), slide.GetRectTrandform().anchoredPosition3D);
		Host.Run(0.25f);
		Assert.InRange(slide.GetRectTrandform().anchoredPosition3D.y, -150f, -50f);
		Assert.Equal(1, started);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, slide.GetRectTrandform().anchoredPosition3D);
		Assert.Equal(Vector3.one, pop.transform.localScale);
		Assert.Equal(1, over);
		// Its end chains the colour tween of the icon.
		Assert.True(UITween.GetIsTweening("J12Fade"));
		Host.Run(0.55f);
		Assert.Equal(Color.red, fade.GetImage().color);

		// Hide plays from the show target to the hide value, then turns the root off.
		UITween.HideTween("J12Slide");
		Host.Run(0.3f);
		Assert.True(content.activeSelf);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(0, 300, 0), slide.GetRectTrandform().anchoredPosition3D);
		Assert.False(content.activeSelf);
		Assert.Equal(2, over);

		// Instant sets: the show start, the show target, the hide values (SetHide raises the over event).
		UITween.SetTweenShow("J12Pop");
		Assert.Equal(Vector3.zero, pop.transform.localScale);
		UITween.SetTweenTarget("J12Pop");
		Assert.Equal(Vector3.one, pop.transform.localScale);
		UITween.SetTweenHide("J12Fade");
		Assert.Equal(new Color(0, 0, 0, 0), fade.GetImage().color);
		// Components sharing a name all take the instant sets that turn their roots off.
		var rows = new[] { "RowA", "RowB" }.Select(n => Tween(new GameObject(n, typeof(RectTransform)), Kind.uiScale, "J12Row")).ToArray();
		foreach (var r in rows) r.rootTarget = r.gameObject;
		UITween.SetTweenShow("J12Row");
		Assert.All(rows, r => Assert.False(r.gameObject.activeSelf));
		foreach (var r in rows) r.gameObject.SetActive(true);
		UITween.SetTweenHide("J12Row");
		Assert.All(rows, r => Assert.False(r.gameObject.activeSelf));
		// Names reach only the tweens of active objects.
		fade.gameObject.SetActive(false);
		UITween.ShowTween("J12Fade");
		Assert.False(fade.isTweening);
	}

	[Fact]
	public void HideTweensCallBackAndAlpha()
	{
		Host.Reset();
		var go = new GameObject("Box", typeof(CanvasGroup));
		var t = Tween(go, Kind.CanvasGroupAlpha, "Box");
		t.rootTarget = go;
		t.showTargetAlpha = 1;
		t.ignoreTimeScale = false;
		bool done = false;
		t.PerformOnHideTweens(() => done = true);
		Assert.Equal(1f, go.GetComponent<CanvasGroup>().alpha);
		// Not ignoring the time scale: a paused game holds the tween.
		Time.timeScale = 0;
		Host.Run(1f);
		Assert.False(done);
		Time.timeScale = 1;
		Host.Run(0.5f);
		Assert.True(done);
		Assert.Equal(0f, go.GetComponent<CanvasGroup>().alpha);
		Assert.False(go.activeSelf);
	}
}
