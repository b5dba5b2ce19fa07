using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Shop, offers, purchases, ad buttons, rewards and fuel (issue 8).
public class ShopAdsTests
{
	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	static GetRewardAnim MakeCashAnim(Transform canvas, Vector3 counter)
	{
		var anim = Make<GetRewardAnim>("CashAnim", canvas);
		anim.icon = new GameObject("Coin");
		anim.icon.transform.SetParent(anim.transform, false);
		anim.icon.SetActive(false);
		anim.target = new GameObject("MoneyCounter").transform;
		anim.target.position = counter;
		return anim;
	}

	[Fact]
	public void J22_Rewards()
	{
		Host.Reset();
		FlyRewards gift = null;
		int first = 0, never = 0, picked = 0;
		Host.Build(() =>
		{
			gift = Make<FlyRewards>("Gift");
			gift.firstRewardAction = new FlyRewards.ActionConfigure(() => first++, 1);
			gift.actionList.Add(new FlyRewards.ActionConfigure(() => never++, 0));
			gift.actionList.Add(new FlyRewards.ActionConfigure(() => picked++, 3));
		});
		Host.Frame();
		for (int i = 0; i < 3; i++) gift.InvokeRandomAction();
		Assert.Equal((1, 0, 2), (first, never, picked));

		// The cash animation: coins fly to the counter; the value comes once they have landed.
		var canvas = new GameObject("Canvas", typeof(Canvas)).transform;
		var anim = MakeCashAnim(canvas, new Vector3(100, 50, 0));
		var text = Make<Text>("Value", canvas);
		bool credited = false;
		FlyRewards.PlayRewardAnim(200, text, anim, () => credited = true);
		anim.gameObject.SetActive(false);
		Assert.Equal("+200", text.text);
		Host.Frame();
		var coins = canvas.Cast<Transform>().Where(t => t.name == "Coin(Clone)").ToArray();
		Assert.Equal(5, coins.Length);
		Assert.True(coins.All(c => c.gameObject.activeInHierarchy));
		Host.Run(0.6f);
		Assert.False(credited);
		Assert.Equal(new Vector3(100, 50, 0), coins[0].position);
		Host.Run(0.5f);
		Assert.True(credited);
		Assert.Equal(0, canvas.Cast<Transform>().Count(t => t.name == "Coin(Clone)"));

		// Press swells the button on unscaled time; release puts it back.
		var button = Make<ButtonScaleTween_FlyReward>("Button", canvas);
		Time.timeScale = 0;
		button.OnPointerDown(new PointerEventData());
		Host.Run(0.4f);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), button.transform.localScale);
		button.OnPointerUp(new PointerEventData());
		Host.Run(0.4f);
		Assert.Equal(Vector3.one, button.transform.localScale);
	}

	[Fact]
	public void FirstGiftOncePerInstallAndEmptyListLogsNullAction()
	{
		Host.Reset();
		int first = 0;
		for (int i = 0; i < 2; i++)
		{
			var gift = Make<FlyRewards>("Gift");
			gift.firstRewardAction = new FlyRewards.ActionConfigure(() => first++, 1);
			gift.InvokeRandomAction();
		}
		Assert.Equal(1, first);
		Assert.Contains(Host.Logs, l => l.Contains("Null Action"));
	}
}
