using System.Linq;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DataMenuTests
{
	/// <summary>
	/// The object is made with a RectTransform, so asking for RectTransform or Transform finds that
	/// component instead of adding a second one. SetParent(parent, false) keeps the new child's
	/// local values at their defaults. With parent null, SetParent returns at once.
	/// </summary>
	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>The scenes a menu leaves for; each test adds its own menu scene first.</summary>
	static void Scenes(params string[] names) { foreach (var n in names) Host.Scene(n, () => { }); }

	/// <summary>Runs until the fade and the loading scene have had time to change scene.</summary>
	static string SceneAfter(System.Action click) { click(); Host.Run(3f); return Application.loadedLevelName + ">" + Loading.loadName; }

	/// <summary>
	/// Counts objects by name across the scene, so a duplicate, or one left over after a scene
	/// load, shows up as a count other than 1 or 0.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	/// <summary>
	/// Holds Escape down for one frame and releases it on the next, so each call is one press and
	/// one release.
	/// </summary>
	static void Escape() { Host.Key(KeyCode.Escape, true); Host.Frame(); Host.Key(KeyCode.Escape, false); Host.Frame(); }

	[Fact]
	public void J02_GameData()
	{
		// Host and the game's singletons are static and shared, so every test begins by resetting
		// them, and tests run one at a time.
		Host.Reset();
		Host.Build(() => Host.Prefab("ExitGame", new GameObject("ExitGame")));
		Host.Scene("Cover", () => { });
		Host.Scene("ingame", () => { });
		Application.LoadLevel("Cover");
		Host.Frame();
		var main = Main.Sington();
		Assert.Same(main, Main.Sington());

		// Level data is keyed "level1" to "level8". An unknown level number or schema name gives
		// null, not an empty result.
		Assert.Equal("level3", main.GetNowLevelData(3).Key);
		Assert.Null(main.GetNowLevelData(99));
		Assert.Equal(Enumerable.Range(1, 8).Select(i => "level" + i), main.GetKeysBySchema("LevelData"));
		Assert.Null(main.GetKeysBySchema("NoSuchSchema"));
		// The assertion only holds if GetUserData returns the same object each time, so that
		// changes made through it stay.
		int money = main.GetUserData().money;
		main.GetUserData().money += 100;
		Assert.Equal(money + 100, main.GetUserData().money);

		// Two presses on the cover must leave exactly one ExitGame object, not two.
		Escape();
		Escape();
		Assert.Equal(1, Count("ExitGame"));

		// Main must survive the scene change as the same single object. With no ExitGame left
		// after Escape, the cover's dialog did not carry over and ingame opens none.
		Application.LoadLevel("ingame");
		Host.Frame();
		Assert.Same(main, Main.Sington());
		Assert.Equal(1, Count("Main"));
		Escape();
		Assert.Equal(0, Count("ExitGame"));
	}

	[Fact]
	public void J04_TitleScreen()
	{
		Host.Reset();
		Cover cover = null;
		UITween freeModeTip = null;
		// The builder assigns the captured locals, so after each load of Cover, cover and
		// freeModeTip refer to the objects it built last.
		Host.Scene("Cover", () =>
		{
			cover = Make<Cover>("Cover");
			cover.music = Make<Toggle>("Music", cover.transform);
			cover.sound = Make<Toggle>("Sound", cover.transform);
			// The toggles are switched on before the listeners are added, so building the scene
			// does not call OnMusic or OnSound.
			cover.music.isOn = cover.sound.isOn = true;
			cover.music.onValueChanged.AddListener(cover.OnMusic);
			cover.sound.onValueChanged.AddListener(cover.OnSound);
			cover.lockedFreeMode = Make<Image>("FreeModeLock", cover.transform).gameObject;
			freeModeTip = Make<UITween>("FreeModeTip", cover.transform);
			freeModeTip.tweenName = "FreeMode";
		});
		// Empty scenes for every place the cover can lead to, so LoadLevel has somewhere to go.
		Scenes("Loading", "ingame", "Garage", "Help");
		Application.LoadLevel("Cover");
		Host.Frame();

		// Unpaid and with no ad, free mode stays locked and shows its unlock offer.
		Assert.True(cover.lockedFreeMode.activeSelf);
		cover.OnFreeMode();
		Assert.True(freeModeTip.isShow);
		// Neither the real-money nor the ad path unlocks anything here. CompleteRewardAdForTest
		// without a target only returns true if OnWatchAdUnlockMode asked for an ad, and that
		// completed ad is what clears the lock.
		cover.OnrealMoneyBy();
		cover.OnWatchAdUnlockMode();
		Host.Run(1f);
		Assert.True(cover.lockedFreeMode.activeSelf);
		Assert.Equal("Cover", Application.loadedLevelName);
		Assert.True(ZallalinSDK.Instance().CompleteRewardAdForTest());
		Assert.False(cover.lockedFreeMode.activeSelf);

		// Switching both toggles off must set both saved volumes to 0.
		cover.sound.isOn = false;
		cover.music.isOn = false;
		Assert.Equal(new float?[] { 0, 0 }, new[] { PersistentAudioSettings.MixerVolume, PersistentAudioSettings.MusicVolume });

		// The first Play starts level 1 in the game; later ones go to the garage.
		Main.Sington().GetUserData().nowlevel = 4;
		// nowlevel is set to 4 beforehand, so this checks that the first Play starts over at level
		// 1.
		Assert.Equal("Loading>ingame", SceneAfter(cover.OnPlayer));
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
		Application.LoadLevel("Cover");
		Host.Frame();
		// The rebuilt toggles start on (see the builder), so finding them off means the cover
		// restored the saved audio settings.
		Assert.False(cover.sound.isOn || cover.music.isOn);
		Assert.Equal("Loading>Garage", SceneAfter(cover.OnPlayer));
		Assert.False(ModeInfo.GetSington().IsInFreeMode());

		// The unlock won by the ad must last across a reload of the cover.
		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.False(cover.lockedFreeMode.activeSelf);
		SceneAfter(cover.OnFreeMode);
		Assert.True(ModeInfo.GetSington().IsInFreeMode());
		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.StartsWith("Help>", SceneAfter(cover.OnHelp));
	}

	/// <summary>
	/// The item is a template: it sits under the maker, switched off, and maker.parent points at
	/// the maker itself, so the copies become the template's siblings.
	/// </summary>
	static LevelListMaker Maker(GameObject item, Transform parent)
	{
		var maker = Make<LevelListMaker>("Maker", parent);
		item.transform.SetParent(maker.transform, false);
		item.SetActive(false);
		maker.item = item;
		maker.parent = maker.transform;
		return maker;
	}

	[Fact]
	public void J07_LevelSelect()
	{
		Host.Reset();
		// Level 2 is unlocked with two stars before the scene loads, so the icons read this data
		// when they are built.
		var level2 = Main.Sington().GetNowLevelData(2);
		level2.isunlcok = true;
		level2.nowStars = 2;
		Sprite locked = new Sprite(), open = new Sprite();
		LevelListMaker maker = null;
		Host.Scene("LevelSelect", () =>
		{
			var icon = Make<LevelIcon>("Level");
			icon.levelImg = icon.gameObject.AddComponent<Image>();
			icon.lockimage = Make<Image>("Lock", icon.transform);
			icon.levelText = Make<Text>("Number", icon.transform);
			icon.unlockText = Make<Text>("LockedNumber", icon.transform);
			icon.star = Make<Image>("Stars", icon.transform);
			icon.stars = Enumerable.Range(0, 3).Select(i => Make<Image>("Star" + i, icon.star.transform)).ToArray();
			icon.lockImage = locked;
			icon.unlockImage = open;
			var select = Make<LevelSelect>("LevelSelect");
			select.maker = maker = Maker(icon.gameObject, select.transform);
		});
		Scenes("Loading", "ingame");
		Application.LoadLevel("LevelSelect");
		Host.Frame();

		var icons = maker.GetComponentsInChildren<LevelIcon>();
		// Eight icons numbered 1 to 8. Levels 1 and 2 are open and level 3 is locked. Level 2
		// lights two of its three stars and uses the open sprite. Locked level 3 shows its number
		// in the locked label and scales its star row to zero.
		Assert.Equal(Enumerable.Range(1, 8), icons.Select(i => i.level));
		Assert.Equal(new[] { false, false, true }, icons.Take(3).Select(i => i.lockimage.enabled));
		Assert.Equal(new[] { true, true, false }, icons[1].stars.Select(s => s.enabled));
		Assert.Same(open, icons[1].levelImg.sprite);
		Assert.Equal("3", icons[2].unlockText.text);
		Assert.Equal(Vector3.zero, icons[2].star.transform.localScale);

		// Clicking locked level 3 stays on the level select and leaves nowlevel at 1. Clicking
		// level 2 goes through Loading to ingame and sets nowlevel to 2.
		Assert.StartsWith("LevelSelect>", SceneAfter(icons[2].OnClick));
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
		Assert.Equal("Loading>ingame", SceneAfter(icons[1].OnClick));
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
	}

	/// <summary>The "MessageBox" prefab: a message and its four buttons with their labels.</summary>
	static void MessageBoxPrefab()
	{
		// Every non-public Button or Text field of MessageBox gets its own child named after the
		// field, so the test can reach "yesButton" and "messageText" by those names.
		Host.Build(() =>
		{
			var box = Make<MessageBox>("MessageBox");
			var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			foreach (var f in typeof(MessageBox).GetFields(flags).Where(f => f.FieldType == typeof(Button) || f.FieldType == typeof(Text)))
			{
				f.SetValue(box, Make<RectTransform>(f.Name, box.transform).gameObject.AddComponent(f.FieldType));
			}
			Host.Prefab("MessageBox", box.gameObject);
		});
	}

	[Fact]
	public void J08_MapSelect()
	{
		Host.Reset();
		MessageBoxPrefab();
		WidgetTests.Panel<Widget>(WidgetName.ShopPanle);
		SceneSelect select = null;
		SelectType1 levels = null;
		Host.Scene("SceneSelect", () =>
		{
			var button = Make<SceneButton>("Map");
			// Each public Component-typed field of the button gets a child named after the field.
			// SelectType1 is left out because the level pages live in their own "Levels" object.
			foreach (var f in typeof(SceneButton).GetFields().Where(f => f.FieldType.IsSubclassOf(typeof(Component)) && f.FieldType != typeof(SelectType1)))
				f.SetValue(button, Make<RectTransform>(f.Name, button.transform).gameObject.AddComponent(f.FieldType));
			button.buyButton = Make<Image>("Buy", button.transform).gameObject;
			button.buyButton2 = Make<Image>("BuyIAP", button.transform).gameObject;
			button.nameSprite = new Sprite[4];
			button.gameObject.AddComponent<UnlockAnimate>();
			levels = button.levelSelct = Make<SelectType1>("Levels");
			levels.content = Make<RectTransform>("Pages", levels.transform);
			select = Make<SceneSelect>("SceneSelect");
			select.sceneCreator = Maker(button.gameObject, select.transform);
		});
		Scenes("Loading", "Garage");
		Application.LoadLevel("SceneSelect");
		Host.Frame();

		var maps = select.sceneButtons;
		// Four maps, with MAP1 selected and maps 2 to 4 locked. Map 3 is sold for real money and
		// map 4 for a watched ad. Map 2 costs 2000 coins.
		Assert.Equal(new[] { "MAP1", "MAP2", "MAP3", "MAP4" }, maps.Select(m => m.sceneName.text));
		Assert.Equal(new[] { true, false, false, false }, maps.Select(m => m.outLine.gameObject.activeSelf));
		Assert.Equal(new[] { false, true, true, true }, maps.Select(m => m.lockImage.gameObject.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, maps.Select(m => m.buyButton2.activeSelf));
		Assert.Equal(new[] { false, false, false, true }, maps.Select(m => m.WatchADsReward.gameObject.activeSelf));
		Assert.Equal("2000", maps[1].needCoin.text);

		// A locked map can't be chosen; with too few coins the price asks to open the shop.
		maps[1].OnClick();
		maps[1].OnBuy();
		var box = MessageBox.Instance();
		var yes = box.transform.Find("yesButton").GetComponent<Button>();
		// The reflected prefab wires no listeners to its buttons, so the test routes the yes
		// button to OnButtonClick itself.
		yes.onClick.AddListener(() => box.OnButtonClick(yes));
		Assert.Equal("Not enough cash!\nDo you wanna buy some?", box.transform.Find("messageText").GetComponent<Text>().text);
		yes.onClick.Invoke();
		// Answering yes opens the shop, and the chosen map is still map1.
		Assert.Equal(WidgetName.ShopPanle, WidgetManager.Instance.GetTopWidget().Id);
		Assert.Equal("map1", Main.Sington().GetUserData().nowScene);

		// With 2500 coins the 2000-coin price leaves 500. Map 2 is unlocked and selected, its
		// outline takes over from map 1, and the level pages turn to page 1. After one second the
		// content is expected within 10 units of -1280.
		Main.Sington().GetUserData().money = 2500;
		maps[1].OnBuy();
		Host.Run(1f);
		Assert.Equal(500, Main.Sington().GetUserData().money);
		Assert.Equal("map2", Main.Sington().GetUserData().nowScene);
		Assert.False(maps[1].lockImage.gameObject.activeSelf);
		Assert.Equal(new[] { false, true }, maps.Take(2).Select(m => m.outLine.gameObject.activeSelf));
		Assert.Equal(1, levels.nowPage);
		Assert.InRange(levels.content.anchoredPosition.x, -1280f, -1270f);

		// Unpaid and with no ad, the purchase and ad buttons unlock nothing.
		maps[2].OnBuyByRealMoney();
		maps[3].WatchADsReward.OnClickWatchVideo();
		Host.Run(1f);
		Assert.False(maps[2].data.isunlcok || maps[3].data.isunlcok);

		// Sake shakes the chosen button. After 0.1 s it has moved off x = 0, and after 0.6 s in
		// all it is back at 0.
		select.nowButton = maps[3];
		select.Sake();
		Host.Run(0.1f);
		Assert.NotEqual(0f, maps[3].transform.localPosition.x);
		Host.Run(0.5f);
		Assert.Equal(0f, maps[3].transform.localPosition.x);
		Assert.Equal("Loading>Garage", SceneAfter(select.OnNext));
	}

	/// <summary>
	/// A tab button: an Image with a ThreeStateButton, its Button, and a "SelectedImage" child for
	/// the selected state.
	/// </summary>
	static ThreeStateButton TabButton(string name)
	{
		var b = Make<Image>(name).gameObject.AddComponent<ThreeStateButton>();
		b._button = b.gameObject.AddComponent<Button>();
		b.selectedObj = Make<Image>("SelectedImage", b.transform).gameObject;
		return b;
	}

	[Fact]
	public void J16_Garage()
	{
		Host.Reset();
		var wheel1 = new Texture2D();
		// The garage is expected to load the wheel texture from the "CarTex/wheel1" resource path;
		// the test checks this below by identity.
		Host.Prefab("CarTex/wheel1", wheel1);
		WidgetTests.Panel<Widget>(WidgetName.FirstPurchasePanel);
		Main.Sington().GetUserData().money = 3500;
		Garage garage = null;
		CarButtonDrag drag = null;
		PagePoint1 dots = null;
		GarageUnlockCheck badges = null;
		GarageTip tip = null;
		Sprite chosen = new Sprite();
		Host.Scene("Garage", () =>
		{
			garage = Make<Garage>("Garage");
			// Three car models, each with a PartyBus, materials without a shader, and a car
			// controller whose values the garage sets.
			garage.carModels = new[] { "car1", "car2", "car3" }.Select(k =>
			{
				var bus = Make<PartyBus>(k);
				bus.CarName = k;
				bus.body = new Material((Shader)null);
				bus.wheel = new Material((Shader)null);
				bus.gameObject.AddComponent<RCCCarControllerV2>();
				return bus.gameObject;
			}).ToArray();
			var view = Make<RectTransform>("Cars", Make<Canvas>("Canvas").transform);
			drag = view.gameObject.AddComponent<CarButtonDrag>();
			drag.rectTransfrom = view;
			var list = garage.carList = view.gameObject.AddComponent<CarListView>();
			list.carButtonDrag = drag;
			var button = Make<CarPreviewButton>("CarButton");
			button.lockObj = Make<Image>("Lock", button.transform).gameObject;
			button.choosedImage = Make<Image>("Chosen", button.transform);
			button.garage = garage;
			list.carButtonsMaker = Maker(button.gameObject, view);
			Make<UnlockAnimate>("LockedSign");
			dots = Make<PagePoint1>("Dots");
			dots.selector = drag;
			dots.choosePoint = chosen;
			badges = Make<GarageUnlockCheck>("Badges");
			badges.targetGarage = garage;
			badges.paintUnlockAvailable = Make<Image>("Paint").gameObject;
			badges.tyreUnlockAvailable = Make<Image>("Tyre").gameObject;
			badges.upgradeAvailable = Make<Image>("Upgrade").gameObject;
			badges.buyCarAvailable = Make<Image>("Buy").gameObject;
			Make<TopBarW>("TopBar").firstPuechaseButton = TabButton("FirstPurchase");
			tip = Make<GarageTip>("Hint");
			tip.targetButton = TabButton("Tip");
		});
		Application.LoadLevel("Garage");
		// 0.3 simulated seconds let the garage finish its start-up before the checks.
		Host.Run(0.3f);

		var buttons = garage.carList.ButtonList.Select(b => b.GetComponent<CarPreviewButton>()).ToArray();
		System.Func<bool[]> models = () => garage.carModels.Select(m => m.activeSelf).ToArray();
		// Only car1 is unlocked and only its model is shown. Three page dots appear with the first
		// one marked. The garage gives the body a white colour, puts the loaded wheel texture on
		// the wheel, and sets steer angle 30 and max speed 80.
		Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.lockObj.activeSelf));
		Assert.Equal(new[] { true, false, false }, models());
		Assert.Equal(3, dots.points.Count);
		Assert.Same(chosen, dots.points[0].sprite);
		var bus = garage.carModels[0].GetComponent<PartyBus>();
		Assert.Equal(Color.white, bus.body.GetColor("_Color"));
		Assert.Same(wheel1, bus.wheel.GetTexture("_MainTex"));
		Assert.Equal(new[] { 30f, 80f }, new[] { bus.GetComponent<RCCCarControllerV2>().steerAngle, bus.GetComponent<RCCCarControllerV2>().maxspeed });
		// With 3500 coins all four badges show. At 350 only the paint badge stays, once 0.3 s have
		// let the badges check again.
		System.Func<bool[]> shown = () => new[] { badges.paintUnlockAvailable, badges.tyreUnlockAvailable, badges.upgradeAvailable, badges.buyCarAvailable }.Select(b => b.activeSelf).ToArray();
		Assert.Equal(new[] { true, true, true, true }, shown());
		Main.Sington().GetUserData().money = 350;
		Host.Run(0.3f);
		Assert.Equal(new[] { true, false, false, false }, shown());

		// Dragging left past half a page turns to the next car, a locked one: it shakes and is not
		// taken for the levels.
		var sign = Object.FindObjectOfType<UnlockAnimate>().transform;
		drag.OnPointerDown(new PointerEventData());
		drag.OnDrag(new PointerEventData { delta = new Vector2(-1000, 0), dragging = true });
		drag.OnDrag(new PointerEventData { delta = new Vector2(-1, 0), dragging = true });
		drag.OnEndDrag(new PointerEventData());
		// After 0.05 s the locked sign is already shaking. After one second the garage and the
		// dots are on car 2, the list rests about one page to the left, and nowcar remains car1
		// because car 2 is locked.
		Host.Run(0.05f);
		Assert.NotEqual(0f, sign.localPosition.x);
		Host.Run(1f);
		Assert.Equal(1, garage.nowCar);
		Assert.Equal(new[] { false, true, false }, models());
		Assert.Same(chosen, dots.points[1].sprite);
		Assert.InRange(drag.rectTransfrom.anchoredPosition.x, -1290f, -1270f);
		Assert.Equal("car1", Main.Sington().GetUserData().nowcar);

		// A quick flick within the page turns back to the first car, and that car is the one chosen.
		drag.OnPointerDown(new PointerEventData());
		drag.OnDrag(new PointerEventData { delta = new Vector2(10, 0), dragging = true });
		drag.OnDrag(new PointerEventData { delta = new Vector2(60, 0), dragging = true });
		drag.OnEndDrag(new PointerEventData());
		// These values are checked with no frame run in between, so OnEndDrag sets nowCar and
		// nowPage at once.
		Assert.Equal(new[] { 0, 0 }, new[] { garage.nowCar, drag.nowPage });

		// A vertical list dragged exactly one page rests on its second page.
		var column = new GameObject("Column", typeof(RectTransform));
		// The vertical list is configured while inactive and only then switched on, so its
		// settings are in place when it activates.
		column.SetActive(false);
		var vertical = column.AddComponent<CarButtonDrag>();
		vertical.rectTransfrom = column.GetComponent<RectTransform>();
		vertical.moveX = false; vertical.moveY = true; vertical.maxPage = 3; vertical.pageDistance = 1875;
		column.SetActive(true);
		vertical.OnDrag(new PointerEventData { delta = new Vector2(0, -1000), dragging = true });
		vertical.OnDrag(new PointerEventData { dragging = true });
		vertical.OnEndDrag(new PointerEventData());
		Assert.Equal(1, vertical.nowPage);

		// Clicking the third button moves both the garage and the drag to page 2, and only that
		// button shows its chosen image.
		buttons[2].OnClick();
		Host.Frame();
		Assert.Equal(new[] { 2, 2 }, new[] { garage.nowCar, drag.nowPage });
		Assert.Equal(new[] { false, false, true }, buttons.Select(b => b.choosedImage.gameObject.activeSelf));

		// The first-purchase reward unlocks the second car; the garage refreshes the buttons.
		new GameObject("Reward").AddComponent<FirstPurchaseTipW>().GetReward();
		buttons[1].OnClick();
		Assert.False(buttons[1].lockObj.activeSelf);
		Assert.Equal("car2", Main.Sington().GetUserData().nowcar);
		// Rebuilding the dots must replace the old ones: three dots and three children, not six.
		dots.Creat();
		Host.Frame();
		Assert.Equal(3, dots.points.Count);
		Assert.Equal(3, dots.transform.childCount);

		var tipButton = tip.targetButton._button;
		// The tip's button opens the first-purchase panel and destroys the tip. Unity-style ==
		// against null then reports the tip as gone.
		tipButton.onClick.Invoke();
		Host.Frame();
		Assert.Equal(WidgetName.FirstPurchasePanel, WidgetManager.Instance.GetTopWidget().Id);
		Assert.True(tip == null);
		// The hint is gone: a second click leaves the panel open.
		tipButton.onClick.Invoke();
		Host.Frame();
		Assert.Equal(WidgetName.FirstPurchasePanel, WidgetManager.Instance.GetTopWidget().Id);
	}
}
