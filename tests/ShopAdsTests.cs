/*
 * Exercises the shop, purchase, reward-ad, fuel and first-purchase code through a host harness
 * that builds scenes and prefabs, steps frames and simulated seconds, and completes ads and
 * purchases on demand through the SDK singleton's test calls. Each fact starts with Host.Reset,
 * creates its objects inside a scene or build callback, loads or steps time, then asserts on
 * scales, active flags, PlayerPrefs values, user money and host log lines. Small builders such as
 * MakeCashAnim, BuildOilCanvas, Tweened, CashButton, Drop and TipPrefab set the serialized fields
 * each component reads. Several facts depend on the order of purchase completion, frame steps and
 * timed runs.
 */
using GameDataEditor;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Kit;

// Shop, offers, purchases, ad buttons, rewards and fuel (issue 8).
public class ShopAdsTests
{
	/// <summary>
	/// Builds a cash animation with an inactive Coin child, whose clones appear as Coin(Clone), and
	/// a separate MoneyCounter transform at counter as the target. J22 expects the coins to end
	/// exactly at that position, and TipPrefab reuses the builder with (0, 300, 0).
	/// </summary>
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
			// The second argument is the weight. The first reward runs once, and the list then
			// offers weights 0 and 3, so the three calls give first once, never not at all and
			// picked twice: (1, 0, 2).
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
		// The anim object is switched off right after the call, yet five active coins are still
		// found under the canvas, so the flight does not rely on the anim staying active.
		anim.gameObject.SetActive(false);
		Assert.Equal("+200", text.text);
		Host.Frame();
		// Clones are searched only among the canvas's direct children, so they are expected to sit
		// there rather than under the anim.
		var coins = canvas.Cast<Transform>().Where(t => t.name == "Coin(Clone)").ToArray();
		Assert.Equal(5, coins.Length);
		Assert.True(coins.All(c => c.gameObject.activeInHierarchy));
		// At 0.6 s the first coin has already reached the counter but the callback has not run. By
		// 1.1 s the callback has run and every clone is gone.
		Host.Run(0.6f);
		Assert.False(credited);
		Assert.Equal(new Vector3(100, 50, 0), coins[0].position);
		Host.Run(0.5f);
		Assert.True(credited);
		Assert.Equal(0, canvas.Cast<Transform>().Count(t => t.name == "Coin(Clone)"));

		// The dialog pauses the game; its chosen callback runs once and the close resumes.
		var dialog = Make<DialogPanel_FlyReward>("Dialog", canvas);
		dialog.info = Make<Text>("Info", dialog.transform);
		dialog.ok = Child("OK", dialog.transform);
		dialog.yes = Child("Yes", dialog.transform);
		dialog.no = Child("No", dialog.transform);
		dialog.closeButton = Child("Close", dialog.transform);
		dialog.noADImage = Make<Image>("NoAdImage", dialog.transform);
		dialog.noImageObject = dialog.noADImage.gameObject;
		int yes = 0;
		// Run(0.2) lets the dialog open. It has set time to 0 and shows the text, with the ok
		// button and the no-ad image hidden.
		dialog.ShowInfo("Double it?", null, false, () => yes++);
		Host.Run(0.2f);
		Assert.Equal((0f, "Double it?"), (Time.timeScale, dialog.info.text));
		Assert.False(dialog.ok.activeSelf || dialog.noImageObject.activeSelf);
		dialog.OnWatchAdSucceed();
		Assert.Equal((1, 1f), (yes, Time.timeScale));
		Assert.False(dialog.gameObject.activeSelf);
		// Shown with only a message, the dialog switches to its no-ad layout. A later success must
		// not replay the earlier callback, so yes stays 1.
		dialog.ShowInfo("No Ad Available");
		Host.Run(0.2f);
		Assert.True(dialog.ok.activeSelf && dialog.noImageObject.activeSelf);
		Assert.False(dialog.info.gameObject.activeSelf);
		dialog.OnWatchAdSucceed();
		Assert.Equal(1, yes);

		// Press swells the button on unscaled time; release puts it back.
		var button = Make<ButtonScaleTween_FlyReward>("Button", canvas);
		// Time is frozen, so reaching 1.1 after 0.4 s shows that the press tween runs on unscaled
		// time.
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
		// Two separate gifts each get a weight-1 first reward, yet it runs once in total. The
		// second gift, with an empty action list, logs Null Action instead.
		for (int i = 0; i < 2; i++)
		{
			var gift = Make<FlyRewards>("Gift");
			gift.firstRewardAction = new FlyRewards.ActionConfigure(() => first++, 1);
			gift.InvokeRandomAction();
		}
		Assert.Equal(1, first);
		Assert.Contains(Host.Logs, l => l.Contains("Null Action"));
	}

	/// <summary>
	/// Local helper: a bare GameObject under parent, keeping its local transform and carrying no
	/// component.
	/// </summary>
	static GameObject Child(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>
	/// Wires every field the fuel canvas reads. The no-ad dialog starts hidden, so a later
	/// activeSelf check shows the button opened it. coinPrice 500 is the amount J23 expects to be
	/// charged and the refill test expects to be refused.
	/// </summary>
	static OilAddCanvas BuildOilCanvas()
	{
		var canvas = Make<OilAddCanvas>("OilAddCanvas");
		var t = canvas.transform;
		canvas.WatchReward = Make<RewardWatchAdButton>("WatchAd", t);
		canvas.WatchReward.noad_dialog = Child("NoAd", t);
		canvas.WatchReward.noad_dialog.SetActive(false);
		canvas.watchADsMask = Child("AdMask", t);
		canvas.buyButtonMask = Child("BuyMask", t);
		canvas.buyButton = Child("Buy", t);
		canvas.waitBuyButton = Child("WaitBuy", t);
		canvas.garageButton = Child("Garage", t);
		canvas.remainTime_24Hour = Make<Text>("Remain24", t);
		canvas.remainTime_OneLife = Make<Text>("RemainOne", t);
		canvas.coinPrice = 500;
		return canvas;
	}

	/// <summary>
	/// Reads the stored fuel level from PlayerPrefs under the adder's own key, the value the tests
	/// both set directly and check.
	/// </summary>
	static float Oil() { return PlayerPrefs.GetFloat(OilAdder.GetSington().oilKey); }

	[Fact]
	public void J23_Fuel()
	{
		Host.Reset();
		OilAddCanvas canvas = null;
		// The bus is created before the scene callback and handed to the rule, so the test holds a
		// direct reference for its canControl checks.
		var car = new GameObject("Bus").AddComponent<RCCCarControllerV2>();
		Host.Scene("ingame", () =>
		{
			canvas = BuildOilCanvas();
			var rule = Make<CarParkGameRule>("GameRule");
			rule.enabled = false;
			rule.userCar = car;
		});
		Application.LoadLevel("ingame");
		Host.Frame();
		// A full tank masks the ad and the buy buttons; the garage button shows in the game scene.
		Assert.True(canvas.watchADsMask.activeSelf && canvas.buyButtonMask.activeSelf);
		Assert.True(canvas.garageButton.activeSelf);
		// A full tank has no refill countdown, so the one-life timer reads 00:00.
		Assert.Equal("00:00", canvas.remainTime_OneLife.text);

		// The car ran dry: the game stopped it and paused.
		PlayerPrefs.SetFloat(OilAdder.GetSington().oilKey, 10);
		car.canControl = false;
		TimeManager.scale = 0;
		Host.Run(1f);
		Assert.False(canvas.watchADsMask.activeSelf || canvas.buyButtonMask.activeSelf);
		// With fuel at 10, the car stopped and time paused, one second later both masks drop and
		// the timer reads 04:59: the 300 s refill step minus the 1 s run.
		Assert.Equal("04:59", canvas.remainTime_OneLife.text);

		// No ad: the no-ad dialog and no fuel; a completed ad gives 50 %, resumes and closes.
		canvas.WatchReward.OnClickWatchVideo();
		Assert.True(canvas.WatchReward.noad_dialog.activeSelf);
		Assert.Equal(10, Oil());
		// The completion call is asserted true for this button. After the next frame fuel is 10 +
		// 50 = 60, and control and TimeManager.scale are restored.
		Assert.True(ZallalinSDK.Instance().CompleteRewardAdForTest(canvas.WatchReward));
		Host.Frame();
		Assert.Equal(60, Oil());
		Assert.True(car.canControl);
		Assert.Equal(1, TimeManager.scale);
		// Uses == rather than Assert.Null because a destroyed Unity object compares equal to null
		// while the C# reference is still set.
		Assert.True(canvas == null);

		// Coins buy 60 %, up to the full tank.
		Host.Build(() => canvas = BuildOilCanvas());
		// A fresh canvas is built because the previous one destroyed itself. Paying 500 coins adds
		// 60 %, and 60 + 60 = 120 is capped at 100.
		int money = Main.Sington().GetUserData().money;
		canvas.OnCoinBuyOil();
		Assert.Equal(money - 500, Main.Sington().GetUserData().money);
		Assert.Equal(100, Oil());

		// The fuel pack stays unpaid until the store says so; then the tank is full for 24 hours.
		PlayerPrefs.SetFloat(OilAdder.GetSington().oilKey, 30);
		// Fuel is reset to 30. OnRealMoneyBuy alone leaves it at 30, and only the completed
		// purchase fills it to 100.
		Host.Build(() => canvas = BuildOilCanvas());
		Host.Frame();
		canvas.OnRealMoneyBuy();
		Assert.Equal(30, Oil());
		Assert.True(ZallalinSDK.Instance().CompletePurchaseForTest());
		Assert.Equal(100, Oil());
		// A new canvas reads the bought state: the wait button and the ad mask show, and the
		// 24-hour countdown starts at 24:00:00, or 23:59:xx if a second boundary passes during the
		// run.
		Host.Build(() => canvas = BuildOilCanvas());
		Host.Run(0.1f);
		Assert.True(canvas.waitBuyButton.activeSelf && canvas.watchADsMask.activeSelf);
		Assert.Matches(@"^(24:00:00|23:59:\d\d)$", canvas.remainTime_24Hour.text);
	}

	[Fact]
	public void Fuel_RefillsOverTimeAndTheBoughtDayEnds()
	{
		Host.Reset();
		OilAddCanvas canvas = null;
		Host.Build(() => canvas = BuildOilCanvas());
		var oil = OilAdder.GetSington();
		PlayerPrefs.SetFloat(oil.oilKey, 40);
		Host.Frame();
		// Not enough coins: nothing is spent and the canvas stays.
		Main.Sington().GetUserData().money = 100;
		// 100 coins is under the 500 price, so nothing is charged. Unlike in the ingame scene of
		// J23, the garage button stays off here.
		canvas.OnCoinBuyOil();
		Assert.Equal(100, Main.Sington().GetUserData().money);
		Assert.False(canvas.garageButton.activeSelf);
		// A step of 10 % every 300 s, in a paused game too.
		TimeManager.scale = 0;
		// TimeManager.scale is 0, yet after 298 s the level is unchanged, and the next 2 s
		// complete the 300 s step: 40 becomes 50.
		Host.Run(298, 1f);
		Assert.Equal(40, Oil());
		Host.Run(2, 1f);
		Assert.Equal(50, Oil());
		// The bought day is over: the flag clears and the canvas unmasks the ad button.
		PlayerPrefs.SetInt(oil.realMoneyBuy_Oil, 1);
		// Marking the fuel as bought with a stored end time of 5 makes the next frame clear
		// realMoneyBuy_Oil and hide the ad mask and the wait button.
		PlayerPrefs.SetString(oil.futureTime_24Hour_Oil, "5");
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt(oil.realMoneyBuy_Oil));
		Assert.False(canvas.watchADsMask.activeSelf || canvas.waitBuyButton.activeSelf);
	}

	[Fact]
	public void J19_RewardAdButtons()
	{
		Host.Reset();
		RewardWatchAdButton skip = null;
		WatchADsGetRewardNoWait freeCoins = null;
		WatchUnityVideoAdItem video = null;
		WatchAdButtonWithTwoStates twoStates = null;
		int rewards = 0, noAds = 0, twoRewards = 0;
		Host.Scene("ingame", () =>
		{
			skip = Make<RewardWatchAdButton>("SkipLevel");
			skip.adStateAvailableText = Make<Text>("Watch", skip.transform);
			skip.adStateNoAvailableText = Make<Text>("NoAd", skip.transform);
			skip.noad_dialog = Child("NoAdDialog", skip.transform);
			skip.noad_dialog.SetActive(false);
			Make<WatchADsToSkipLevel>("Skipper").watchADToSkipLevel = skip;
			freeCoins = Make<WatchADsGetRewardNoWait>("FreeCoins");
			freeCoins.watchAdButton = Make<Button>("Watch", freeCoins.transform);
			freeCoins.noAdButton = Make<Button>("NoAd", freeCoins.transform);
			freeCoins.OnReward.AddListener(() => rewards++);
			video = Make<WatchUnityVideoAdItem>("Video");
			video.testInfoText = Make<Text>("Info", video.transform);
			video.rewardVideoReadyInfo = Make<Text>("Ready", video.transform);
			twoStates = Make<WatchAdButtonWithTwoStates>("TwoStates");
			twoStates.availableObject = Child("Watch", twoStates.transform);
			twoStates.noAvailableObject = Child("NoAd", twoStates.transform);
			twoStates.onNoAvailable.AddListener(() => noAds++);
			twoStates.OnReward.AddListener(() => twoRewards++);
		});
		// An empty Loading scene is registered so that the skip-level reload, which passes through
		// Loading, has a scene to load.
		Host.Scene("Loading", () => { });
		Application.LoadLevel("ingame");
		// Half a second lets every button settle into its state. No reward ad is available at this
		// point.
		Host.Run(0.5f);

		// No ad: every button shows its no-ad state; the no-ad button does not pulse.
		Assert.True(skip.adStateNoAvailableText.gameObject.activeSelf);
		// The other buttons are checked the same way, each against its own no-ad object.
		Assert.False(skip.adStateAvailableText.gameObject.activeSelf);
		Assert.False(freeCoins.watchAdButton.gameObject.activeSelf);
		Assert.True(freeCoins.noAdButton.gameObject.activeSelf);
		// The hidden watch button's effect still reports IsAnimate, while the visible no-ad button
		// keeps scale one and so does not pulse.
		Assert.True(freeCoins.watchAdButton.GetComponent<WatchAdGetRewardButtonEffect>().IsAnimate);
		Assert.Equal(Vector3.one, freeCoins.noAdButton.transform.localScale);
		Assert.Equal("IsRewardAdReady : False", video.rewardVideoReadyInfo.text);
		skip.OnClickWatchVideo();
		Assert.True(skip.noad_dialog.activeSelf);
		Assert.False(twoStates.availableObject.activeSelf);
		Assert.True(twoStates.noAvailableObject.activeSelf);
		// With no ad, clicking the two-state button fires onNoAvailable instead of playing.
		twoStates.OnClickWatchVideo();
		Assert.Equal(1, noAds);

		// Completed ads pay once; a repeat within 0.5 s is ignored.
		ZallalinSDK.Instance().CompleteRewardAdForTest(freeCoins);
		// Two completions in the same instant pay once. After 0.6 s, past the 0.5 s window, a
		// third pays again, giving 2.
		ZallalinSDK.Instance().CompleteRewardAdForTest(freeCoins);
		Assert.Equal(1, rewards);
		Host.Run(0.6f);
		ZallalinSDK.Instance().CompleteRewardAdForTest(freeCoins);
		Assert.Equal(2, rewards);
		ZallalinSDK.Instance().CompleteRewardAdForTest(twoStates);
		Assert.Equal(1, twoRewards);
		// The video item appends one line per event to its info text, each line starting with a
		// newline.
		video.OnClickWatchVideo();
		ZallalinSDK.Instance().CompleteRewardAdForTest();
		Assert.Equal("\nVideo-> OnClickWatchVideo\nVideo-> OnRewardAdCompleted", video.testInfoText.text);

		// Skipping the level unlocks the next one and reloads the game scene through Loading.
		ZallalinSDK.Instance().CompleteRewardAdForTest(skip);
		// Completing the skip ad moves the player to level 2 and unlocks it. Loading.loadName
		// records ingame as the scene to reach after Loading, and 2.5 s later the loaded level is
		// Loading.
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
		Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
		Assert.Equal("ingame", Loading.loadName);
		Host.Run(2.5f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Creates a scale tween whose tweenName equals the object name and whose shown scale is one.
	/// The tests read localScale one as shown and zero as hidden.
	/// </summary>
	static Transform Tweened(string tweenName, Transform parent = null)
	{
		var t = Make<milaTor.Widget.UITween>(tweenName, parent);
		t.tweenType = milaTor.Widget.UITween.UITweenType.uiScale;
		t.tweenName = tweenName;
		t.showTargetScale = Vector3.one;
		return t.transform;
	}

	/// <summary>
	/// A cash pack button with the four UI parts that FillInfos writes: amount, price, icon and hot
	/// badge.
	/// </summary>
	static BuyCashButton CashButton(Transform shop, int i)
	{
		var b = Make<BuyCashButton>("Cash" + i, shop);
		b.addText = Make<Text>("Add", b.transform);
		b.priceText = Make<Text>("Price", b.transform);
		b.icon = Make<Image>("Icon", b.transform);
		b.hotImage = Make<Image>("Hot", b.transform);
		return b;
	}

	[Fact]
	public void J17_Shop()
	{
		Host.Reset();
		Shop shop = null;
		SpecialOffer offer = null;
		SpecialOfferTime offerTime = null;
		ShopWacthAd freeCoins = null;
		Transform watch = null, noAd = null, wait = null, special = null;
		Host.Build(() =>
		{
			shop = Make<Shop>("Shop");
			// Buttons are built from 3 down to 0 and each is moved to first sibling, so the order
			// ends Cash0 to Cash3: [Cash3] after i=3, [Cash2, Cash3] after i=2, and so on.
			// GetCashButtons is expected to collect them in that order.
			for (int i = 3; i >= 0; i--) CashButton(shop.transform, i).transform.SetAsFirstSibling();
			// The four lists line up by index. Button 2 gets key cash3, price 4.99 and 7000 coins,
			// which the assertions read back as "$4.99" and "7000".
			shop.itemsPurchaseKey.AddRange(new[] { "cash1", "cash2", "cash3", "cash4" });
			shop.itemsPurchasePrice.AddRange(new[] { 0.99f, 1.99f, 4.99f, 9.99f });
			shop.itemsAddCoinCount.AddRange(new[] { 1000, 2500, 7000, 15000 });
			shop.cashButtonsIcons.AddRange(new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
			offer = Make<SpecialOffer>("Offer");
			offer.key = "offer";
			offer.AddCoin = 50000;
			offerTime = Make<SpecialOfferTime>("OfferTime");
			offerTime.remainTime = Make<Text>("Remain", offerTime.transform);
			offerTime.remainTime2 = Make<Text>("Remain2", offerTime.transform);
			special = Tweened("Special");
			offerTime.special = special.gameObject;
			// A wait time of 0 makes the special offer due at once.
			offerTime.waitTime = 0;
			freeCoins = Make<ShopWacthAd>("FreeCoins");
			freeCoins.text = Make<Text>("Minutes", freeCoins.transform);
			watch = Tweened("WatchAd");
			noAd = Tweened("NoAdToWatch");
			wait = Tweened("Wait");
		});
		Host.ContextMenu(shop, "GetCashButtons");
		Host.ContextMenu(shop, "FillInfos");
		Assert.Equal(new[] { "Cash0", "Cash1", "Cash2", "Cash3" }, shop.cashButtons.Select(b => b.name));
		Assert.Equal("$4.99", shop.cashButtons[2].priceText.text);
		Assert.Equal("7000", shop.cashButtons[2].addText.text);
		// Only the first pack has its hot badge switched off.
		Assert.Equal(new[] { false, true, true, true }, shop.cashButtons.Select(b => b.hotImage.gameObject.activeSelf));

		// Coins come only with a completed purchase.
		int money = Main.Sington().GetUserData().money;
		shop.cashButtons[1].ClickBuy();
		Host.Frame();
		Assert.Equal(money, Main.Sington().GetUserData().money);
		ZallalinSDK.Instance().CompletePurchaseForTest();
		offer.ClickBuy();
		ZallalinSDK.Instance().CompletePurchaseForTest();
		Host.Frame();
		// Clicking buy pays nothing. The first completion adds pack 1's 2500 and the offer's
		// completion adds 50000, so money rises by 52500 and the offer removes itself.
		Assert.Equal(money + 52500, Main.Sington().GetUserData().money);
		Assert.True(offer == null);

		// The special offer is due at once here: it shows with its 30-minute countdown, and hides
		// when its end time has passed.
		Host.Frame();
		// The countdown panel is shown at scale one.
		Assert.Equal(Vector3.one, offerTime.transform.localScale);
		Assert.Matches("^(30:00|29:59)$", offerTime.remainTime.text);
		offerTime.OnShow();
		Host.Run(0.6f);
		Assert.Equal(Vector3.one, special.localScale);
		// With futureTime_30min set to "0", the next frame scales the countdown panel to zero.
		PlayerPrefs.SetString("futureTime_30min", "0");
		Host.Frame();
		Assert.Equal(Vector3.zero, offerTime.transform.localScale);

		// Free coins: no ad to watch; every completed ad adds 1000, the third starts a cooldown.
		Assert.Equal((Vector3.zero, Vector3.one, Vector3.zero), (watch.localScale, noAd.localScale, wait.localScale));
		money = Main.Sington().GetUserData().money;
		// Three completed ads give 3 × 1000 = 3000. After the third, the wait panel replaces both
		// others, the minutes text reads 10 and CanWatch is stored as 0. It is read with a default
		// of 1, so 0 proves it was written.
		for (int i = 0; i < 3; i++) ZallalinSDK.Instance().CompleteRewardAdForTest(freeCoins);
		Host.Frame();
		Assert.Equal(money + 3000, Main.Sington().GetUserData().money);
		Assert.Equal((Vector3.zero, Vector3.zero, Vector3.one), (watch.localScale, noAd.localScale, wait.localScale));
		Assert.Equal("10", freeCoins.text.text);
		Assert.Equal(0, PlayerPrefs.GetInt("CanWatch", 1));

		// Back to the garage goes through the loading scene.
		ChangeScene.lastSceneName = "Garage";
		// With lastSceneName set, Back routes through Loading and records Garage in
		// Loading.loadName.
		shop.Back();
		Assert.Equal("Garage", Loading.loadName);
	}

	[Fact]
	public void J21_OutboundButtons()
	{
		Host.Reset();
		// WidgetTests.Panel prepares the ShopPanle widget so the remove-ads button has a panel to
		// push.
		WidgetTests.Panel<milaTor.Widget.Widget>(milaTor.Widget.WidgetName.ShopPanle);
		RemoveAdButton removeAd = null;
		RestorePurchaseButton restore = null, restoreHidden = null;
		KeepGoogleAnalyticsSingle older = null, newer = null;
		var up = new PointerEventData();
		Host.Scene("Garage", () =>
		{
			new GameObject("Canvas", typeof(Canvas));
			removeAd = new GameObject("RemoveAd", typeof(Image)).AddComponent<RemoveAdButton>();
			restore = Make<RestorePurchaseButton>("Restore");
			// restore is kept visible. restoreHidden keeps its default and is expected to be
			// hidden once the scene loads.
			restore.hideButtonOnAndroid = false;
			restoreHidden = Make<RestorePurchaseButton>("RestoreHidden");
			// Two objects of the same singleton type. After a frame the older one is destroyed and
			// the newer one is the static instance.
			older = Make<KeepGoogleAnalyticsSingle>("GA");
			newer = Make<KeepGoogleAnalyticsSingle>("GA");
		});
		Application.LoadLevel("Garage");
		Host.Frame();

		// While ads are on, the remove-ads button opens the shop panel.
		Assert.Equal(Color.white, removeAd.GetComponent<Image>().color);
		// A white colour marks the button as active while ads are on. The remove-ads pack test
		// expects grey (0.5) once ads are removed.
		removeAd.OnPointerUp(up);
		Assert.Equal(milaTor.Widget.WidgetName.ShopPanle, milaTor.Widget.WidgetManager.Instance.GetTopWidget().Id);
		Assert.Contains(Host.Logs, l => l.Contains(">>Scene:Garage>>RemoveAds"));

		Assert.False(restoreHidden.gameObject.activeSelf);
		restore.OnPointerUp(up);
		Assert.Contains("ZallalinSDK: no purchases to restore", Host.Logs);

		Make<FaceBookButton>("Facebook").OnPointerUp(up);
		Make<MoreGameButton>("MoreGames").OnPointerUp(up);
		// Called directly with true as well as through the button. The two paths are expected to
		// produce the two different MoreGames lines checked below.
		MoreGameButton.OpenMoreGames(true);
		Make<RatemeButton>("Rateme").OnPointerUp(up);
		Assert.Contains("OpenURL: https://www.facebook.com/ZallalinGames", Host.Logs);
		Assert.Contains("MoreGames: nothing to show", Host.Logs);
		Assert.Contains("MoreGames: publisher page", Host.Logs);
		Assert.Contains("Rateme: store page", Host.Logs);
		Assert.Contains(Host.Logs, l => l.StartsWith("Analytics event: Click Rateme Button | Garage"));

		// The newest analytics object stays.
		Host.Frame();
		// Again ==, because the destroyed duplicate is null only through Unity's equality.
		Assert.True(older == null);
		Assert.Same(newer, KeepGoogleAnalyticsSingle.KeepGoogleAnalyticsSingleInstance);
	}

	[Fact]
	public void RemoveAdsPackTurnsAdsOffAndGreysTheButton()
	{
		Host.Reset();
		WidgetTests.Panel<milaTor.Widget.Widget>(milaTor.Widget.WidgetName.ShopPanle);
		var pack = Make<BuyCashButton>("NoAds");
		pack.removeAd = true;
		// The remove-ads pack turns interstitials off only when the purchase completes, not when
		// it is clicked.
		pack.ClickBuy();
		Assert.True(ZallalinSDK.Instance().isAdmobInterstitialOpen);
		ZallalinSDK.Instance().CompletePurchaseForTest();
		Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);
		// The button is created after the purchase, so its first frame already sees ads off. It
		// turns grey, and a click pushes no widget, leaving the stack at 0.
		var removeAd = new GameObject("RemoveAd", typeof(Image)).AddComponent<RemoveAdButton>();
		Host.Frame();
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), removeAd.GetComponent<Image>().color);
		removeAd.OnPointerUp(new PointerEventData());
		Assert.Equal(0, milaTor.Widget.WidgetManager.Instance.nowStackSize);
	}

	/// <summary>
	/// Builds a dropdown holding items, with value selected. The label Text is put into the
	/// non-public instance field elementText through reflection.
	/// </summary>
	static DropDownItem Drop(string value, params string[] items)
	{
		var dd = Make<DropDownItem>("Drop");
		dd.selectValue = Make<DropDownItemElement>("Selected", dd.transform);
		typeof(DropDownItemElement).GetField("elementText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(dd.selectValue, Make<Text>("Label", dd.transform));
		dd.itemList.AddRange(items);
		dd.Value = value;
		return dd;
	}

	/// <summary>
	/// Counts log lines that start with the given prefix, so repeated messages are counted rather
	/// than just found.
	/// </summary>
	static int Count(string line) { return Host.Logs.Count(l => l.StartsWith(line)); }

	[Fact]
	public void J20_AdsBackEnd()
	{
		Host.Reset();
		HeyzapAdsManager manager = null;
		HeyzapAdsTestDemo demo = null;
		ZallalinAdMobBanner banner = null;
		ZallalinBannarTest bannerTest = null;
		ZallalinDemoScene demoScene = null;
		InterstitialAdConflictObjects conflict = null;
		Host.Scene("AdsTest", () =>
		{
			manager = Make<HeyzapAdsManager>("HeyzapAdsManager");
			manager.publisher_id = "pub";
			demo = Make<HeyzapAdsTestDemo>("Demo");
			demo.manager = manager;
			demo.console = Make<ScrollableText>("Console");
			demo.console.textCompoment = Make<Text>("Text", demo.console.transform);
			demo.console.textCompoment.rectTransform.sizeDelta = new Vector2(1000, 400);
			demo.rewardButton = Child("Reward", demo.transform);
			banner = Make<ZallalinAdMobBanner>("Banner");
			bannerTest = Make<ZallalinBannarTest>("BannerTest");
			bannerTest.admobBannerLoader = banner;
			// All four size and layout lists are the same empty array, so the banner panel has no
			// dropdowns to fill.
			bannerTest.admobSizeTypeItemList = bannerTest.facebookSizeTypeItemList = bannerTest.inmobiSizeTypeItemList = bannerTest.layoutTypeItemList = new DropDownItem[0];
			demoScene = Make<ZallalinDemoScene>("DemoScene");
			demoScene.levelInputField = Make<InputField>("Level", demoScene.transform);
			demoScene.levelIndexInputField = Make<InputField>("Index", demoScene.transform);
			demoScene.timeScaleText = Make<Text>("TimeScale", demoScene.transform);
			conflict = Make<InterstitialAdConflictObjects>("TopBar");
			// Reset is called by hand, as the editor would call it when the component is added.
			conflict.Reset();
		});
		Application.LoadLevel("AdsTest");
		Host.Frame();
		// One manager started the SDK and asked for ads; the banner was loaded; no reward ad.
		Assert.Contains("Heyzap: start pub", Host.Logs);
		// Exactly one fetch. The reload at the end checks that this count is still 1.
		Assert.Equal(1, Count("HeyzapAdsManager.Fetch Ads"));
		Assert.Contains("ZallalinSDK: no banner ad to load", Host.Logs);
		Assert.False(demo.rewardButton.activeSelf);

		// The demo echoes its buttons and the ad results into its console.
		demo.ShowRewardVideo();
		ZallalinSDK.Instance().CompleteRewardAdForTest();
		// Substring(17) skips the first 17 characters of each console message before the numbered
		// text is matched.
		Assert.StartsWith("0--> ShowRewardVideo : False", demo.console.messages[0].Substring(17));
		Assert.StartsWith("1--> ShowRewardVideo Finish", demo.console.messages[1].Substring(17));
		// The text component shows the message wrapped in a colour tag.
		Assert.Contains("<color=#FFFFFFFF>1--> ShowRewardVideo Finish", demo.console.textCompoment.text);

		// A banner load shows with the options, then hides (the fetch at start did so with the
		// defaults); only the latest reward callback runs, once.
		Assert.Equal(1, Count("HeyzapAdsManager.Show Banner Ad:bottom,BANNER,"));
		// The start-up fetch showed the default bottom banner and then hid it. This top load adds
		// one top show and a second HideBannerAd.
		manager.LoadBanner(new Heyzap.HZBannerShowOptions { Position = "top" }, true);
		Assert.Equal(1, Count("HeyzapAdsManager.Show Banner Ad:top,BANNER,"));
		Assert.Equal(2, Count("HeyzapAdsManager.HideBannerAd"));
		int a = 0, b = 0;
		// The second ShowRewardAd replaces the first callback, so two completions run b once and a
		// never: (0, 1).
		manager.ShowRewardAd(() => a++);
		manager.ShowRewardAd(() => b++);
		manager.CompleteRewardVideo();
		manager.CompleteRewardVideo();
		Assert.Equal((0, 1), (a, b));

		// The banner panel: a chosen position reloads the banner; an unknown one changes nothing.
		bannerTest.ChangeLayoutPosition(Drop("bottom", "top", "bottom"));
		Assert.Equal("bottom", banner.ShowOption.Position);
		// left is not among the items, so Position stays bottom and no reload happens. The
		// no-banner log count of 2 is one from start-up and one from the bottom choice.
		bannerTest.ChangeLayoutPosition(Drop("left", "top", "bottom"));
		Assert.Equal("bottom", banner.ShowOption.Position);
		Assert.Equal(2, Count("ZallalinSDK: no banner ad to load"));

		// The static call hides the top bar by scaling it to zero.
		InterstitialAdConflictObjects.HideAllConflictObjects();
		Assert.Equal(Vector3.zero, conflict.transform.localScale);

		// With level7 typed in, TriggerComplete records one played level and logs the MoreGames
		// line.
		demoScene.levelInputField.text = "level7";
		demoScene.TriggerComplete();
		Assert.Equal(1, WelbeVel.Rateme.RatemeLevelHandler.PlayedLevelCount());
		Assert.Contains("MoreGames: nothing to show", Host.Logs);
		// Freezing shows 0 after a frame. SetTimeScaleNormal then restores time so that later runs
		// advance.
		demoScene.SetTimeScaleFreeze();
		Host.Frame();
		Assert.Equal("0", demoScene.timeScaleText.text);
		demoScene.SetTimeScaleNormal();

		// Reloading keeps the first manager; the scene's new copy destroys itself and fetches nothing.
		var first = manager;
		// The reload brings a new manager with the scene. The first one remains the single
		// instance, and the fetch count stays at 1.
		demo.Reload();
		Host.Run(0.1f);
		Assert.Same(first, Object.FindObjectsOfType<HeyzapAdsManager>().Single());
		Assert.Equal(1, Count("HeyzapAdsManager.Fetch Ads"));
	}

	/// <summary>
	/// Registers a FirstPurchaseTipPanel prefab for the widget manager to push. It holds hidden
	/// items with a Congratulation tween, one cash animation flying to (0, 300, 0), one sparkle and
	/// 5000 coins. The Canvas is created outside the build, in the current scene.
	/// </summary>
	static void TipPrefab()
	{
		Host.Build(() =>
		{
			var tip = new GameObject("FirstPurchaseTipPanel", typeof(RectTransform)).AddComponent<FirstPurchaseTipW>();
			tip.uiAnimation = Make<UiAnimation>("Items", tip.transform);
			tip.uiAnimation.gameObject.SetActive(false);
			Tweened("Congratulation", tip.uiAnimation.transform);
			tip.anims = new[] { MakeCashAnim(tip.transform, new Vector3(0, 300, 0)) };
			tip.particl = new[] { Child("Sparkle", tip.transform) };
			tip.icons = new Image[0];
			tip.coinNumber = 5000;
			Host.Prefab("FirstPurchaseTipPanel", tip.gameObject);
		});
		new GameObject("Canvas", typeof(Canvas));
	}

	/// <summary>
	/// Looks up car2 in the game data and returns its unlock flag, which J13 expects the tip to
	/// set.
	/// </summary>
	static bool Car2Unlocked()
	{
		GDECarData car;
		Main.Sington().GetGameDate().TryGetCustom("car2", out car);
		return car.isunlcok;
	}

	[Fact]
	public void J13_RewardTip()
	{
		Host.Reset();
		TipPrefab();
		int money = Main.Sington().GetUserData().money;
		// Pushing by widget name creates the tip from the prefab registered by TipPrefab.
		var tip = (FirstPurchaseTipW)milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.FirstPurchaseTipPanel);
		var items = tip.uiAnimation.gameObject;
		var congratulation = items.transform.GetChild(0);
		// Timeline from the push: items show by 0.6 s, and the congratulation is at scale one by
		// 1.1 s with no money granted yet. At 4.6 s the 5000 coins and car2 are granted and five
		// coins fly, at 5.2 s the congratulation is gone, and by 6.6 s the stack is empty.
		Host.Run(0.6f);
		Assert.True(items.activeSelf);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, congratulation.localScale);
		Assert.Equal(money, Main.Sington().GetUserData().money);

		// After 4 s the items go: coins fly off, the reward is granted, the congratulation hides.
		Host.Run(3.5f);
		Assert.Equal(money + 5000, Main.Sington().GetUserData().money);
		Assert.True(Car2Unlocked());
		Assert.False(tip.anims[0].gameObject.activeSelf || tip.particl[0].activeSelf);
		// Five coin clones sit directly under the tip, the same count as in J22.
		Assert.Equal(5, tip.transform.Cast<Transform>().Count(t => t.name == "Coin(Clone)"));
		Host.Run(0.6f);
		Assert.Equal(Vector3.zero, congratulation.localScale);

		// The tip pops itself at 6.5 s; hiding grants nothing more.
		Host.Run(1.4f);
		Assert.Equal(0, milaTor.Widget.WidgetManager.Instance.nowStackSize);
		Assert.Equal(money + 5000, Main.Sington().GetUserData().money);
	}

	[Fact]
	public void J18_FirstPurchase()
	{
		Host.Reset();
		TipPrefab();
		// tips counts the singleton's own first-show action, separate from the offer's shown.
		int shown = 0, rewarded = 0, tips = 0;
		FirstPurchaseRewardButton offer = null;
		PurchaseTargetItem pack = null;
		Host.Scene("Garage", () =>
		{
			Make<FirstPurchaseSingleton>("FirstPurchase").firstShowAction.AddListener(() => tips++);
			offer = Make<FirstPurchaseRewardButton>("Offer");
			offer.firstShowAction.AddListener(() => shown++);
			pack = Make<PurchaseTargetItem>("Pack");
			pack.purchaseId = "pack1";
			pack.firstPurchaseReward.AddListener(() => rewarded++);
		});
		// Three levels are completed before the Garage loads, which lets the offer show.
		var levels = WelbeVel.Rateme.RatemeLevelHandler.GetInstance();
		for (int i = 1; i <= 3; i++) levels.CompleteLevel(i.ToString(), null);
		Application.LoadLevel("Garage");
		Host.Run(0.6f);
		Assert.True(offer.gameObject.activeSelf);
		Assert.Equal(1, shown);

		// The first purchase, after the offer was shown, pays its reward and, 1.5 s later, opens
		// the reward tip once.
		pack.OnPurchase();
		// Two seconds without completion pay nothing. The reward arrives only with the completed
		// purchase.
		Host.Run(2f);
		Assert.Equal(0, rewarded);
		ZallalinSDK.Instance().CompletePurchaseForTest();
		Assert.Equal(1, rewarded);
		// 1.6 s covers the 1.5 s delay before the tip opens.
		Host.Run(1.6f);
		Assert.Equal(milaTor.Widget.WidgetName.FirstPurchaseTipPanel, milaTor.Widget.WidgetManager.Instance.GetTopWidget().Id);
		Assert.Equal(1, tips);
		// A second purchase grants nothing more and opens no tip. After 8 s the first tip has
		// popped itself, so the stack is 0.
		pack.OnPurchase();
		ZallalinSDK.Instance().CompletePurchaseForTest();
		Host.Run(8f);
		Assert.Equal((1, 1, 0), (rewarded, tips, milaTor.Widget.WidgetManager.Instance.nowStackSize));

		// A paying player no longer sees the offer.
		Application.LoadLevel("Garage");
		// Reloading the Garage after paying keeps the offer hidden and does not fire its
		// first-show action again.
		Host.Run(0.6f);
		Assert.False(offer.gameObject.activeSelf);
		Assert.Equal(1, shown);
	}

	[Fact]
	public void FirstPurchaseOfferShowsAfterThreeLevelsAndItsFirstShowActionOnce()
	{
		Host.Reset();
		int shown = 0;
		FirstPurchaseRewardButton offer = null;
		Host.Scene("Garage", () =>
		{
			offer = Make<FirstPurchaseRewardButton>("Offer");
			offer.firstShowAction.AddListener(() => shown++);
		});
		// Level names here are level1 to level3, rather than J18's 1 to 3.
		for (int i = 1; i <= 3; i++) WelbeVel.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel("level" + i, null);
		// Both loads show the offer, but its first-show action fires only on the first.
		for (int i = 0; i < 2; i++)
		{
			Application.LoadLevel("Garage");
			Host.Run(0.6f);
			Assert.True(offer.gameObject.activeSelf);
		}
		Assert.Equal(1, shown);
	}
}
