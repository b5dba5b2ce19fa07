using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DropDownTests
{
	// Sets a private [SerializeField] as the Inspector does.
	static void Field(object o, string name, object v) { o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v); }

	static DropDownItemElement Element(string name, Transform parent, float height)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		((RectTransform)go.transform).sizeDelta = new Vector2(200, height);
		var e = go.AddComponent<DropDownItemElement>();
		var label = new GameObject("Label", typeof(Text));
		label.transform.SetParent(go.transform, false);
		Field(e, "elementText", label.GetComponent<Text>());
		return e;
	}

	[Fact]
	public void J14_DropDownAndToggles()
	{
		Host.Reset();
		DropDownItem dd = null;
		Transform canvas = null;
		Host.Build(() =>
		{
			canvas = new GameObject("Canvas", typeof(Canvas)).transform;
			var holder = new GameObject("Holder", typeof(RectTransform));
			holder.transform.SetParent(canvas, false);
			dd = new GameObject("Drop", typeof(RectTransform)).AddComponent<DropDownItem>();
			dd.transform.SetParent(holder.transform, false);
			dd.selectValue = Element("Selected", dd.transform, 30);
			dd.itemPrefab = Element("Item", dd.transform, 40);
			dd.itemButtonRoot = (RectTransform)new GameObject("Items", typeof(RectTransform), typeof(CanvasGroup)).transform;
			dd.itemButtonRoot.SetParent(dd.transform, false);
			dd.menuBgMask = (RectTransform)new GameObject("Mask", typeof(RectTransform)).transform;
			dd.menuBgMask.SetParent(dd.transform, false);
			dd.foldArrowFlag = (RectTransform)new GameObject("Arrow", typeof(RectTransform)).transform;
			dd.foldArrowFlag.SetParent(dd.transform, false);
		});
		int changes = 0;
		dd.ValueChangeEvent.AddListener(() => changes++);

		// The comment's worked example: Down, label 30, items 40, three items.
		dd.Init(new List<string> { "Top", "Bottom", "Center" }, "Bottom");
		Assert.Equal(150f, dd.itemButtonRoot.rect.height);
		Assert.Equal(new[] { -30f, -70f, -110f }, dd.itemButtons.ConvertAll(b => b.elementRect.anchoredPosition3D.y));
		Assert.Equal("Center", dd.itemButtons[2].text);
		Assert.Equal("Bottom", dd.selectValue.text);
		Assert.True(dd.itemButtons[1].isOn);
		Assert.Equal(0, changes);

		// Opening moves the menu to the end of the canvas and scales the items open.
		dd.ToggleFold();
		Assert.Same(canvas, dd.transform.parent);
		Assert.Same(dd.transform, canvas.GetChild(canvas.childCount - 1));
		Host.Run(0.55f);
		Assert.Equal(Vector3.one, dd.itemButtonRoot.localScale);
		Assert.Equal(1f, dd.itemButtonRoot.GetComponent<CanvasGroup>().alpha);

		// A click on an element (its toggle event is wired to OnElementToggle) chooses it.
		var center = dd.itemButtons[2];
		center.toggleEvent.AddListener(() => dd.OnElementToggle(center));
		center.Toggle();
		Assert.Equal("Center", dd.Value);
		Assert.False(dd.itemButtons[1].isOn);
		Assert.Equal(1, changes);
		dd.Value = "Center";
		Assert.Equal(1, changes);
		dd.Value = "Left";
		Assert.Equal("", dd.Value);
		Assert.Contains(Host.Logs, l => l.Contains("Drop didn't have a selection of Left"));
		Assert.Equal(2, changes);

		// Closing puts the menu back where it was.
		dd.ToggleFold(true);
		Assert.Equal("Holder", dd.transform.parent.name);
		Host.Run(0.55f);
		Assert.Equal(new Vector3(1, 0, 1), dd.itemButtonRoot.localScale);

		// Another list of the same length relabels the buttons it keeps.
		dd.Init(new List<string> { "Up", "Down", "Middle" }, "Down");
		Assert.Equal(new[] { "Up", "Down", "Middle" }, dd.itemButtons.ConvertAll(b => b.text));
		Assert.True(dd.itemButtons[1].isOn);

		// ToggleItem moves toward its show value at showSpeed on unscaled time, so also while paused.
		var panel = new GameObject("Panel", typeof(RectTransform)).AddComponent<ToggleItem>();
		panel.Reset();
		panel.showValue = new Vector3(0, 100, 0);
		Time.timeScale = 0;
		panel.Toggle(true);
		Host.Run(0.1f);
		Assert.InRange(panel.nowValue.y, 50f, 60f);
		Assert.False(ToggleItem.InActioning(panel));
		Host.Run(0.15f);
		Assert.Equal(100f, panel.nowValue.y);
		Assert.True(ToggleItem.InActioning(panel));
		panel.Toggle(false, true);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
	}
}
