using GameDataEditor;
using System.Linq;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataMenuTests
{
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

	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	static void Escape() { Host.Key(KeyCode.Escape, true); Host.Frame(); Host.Key(KeyCode.Escape, false); Host.Frame(); }

	[Fact]
	public void J02_GameData()
	{
		Host.Reset();
		Host.Build(() => Host.Prefab("ExitGame", new GameObject("ExitGame")));
		Host.Scene("Cover", () => { });
		Host.Scene("ingame", () => { });
		Application.LoadLevel("Cover");
		Host.Frame();
		var main = Main.Sington();
		Assert.Same(main, Main.Sington());

		Assert.Equal("level3", main.GetNowLevelData(3).Key);
		Assert.Null(main.GetNowLevelData(99));
		Assert.Equal(Enumerable.Range(1, 8).Select(i => "level" + i), main.GetKeysBySchema("LevelData"));
		Assert.Null(main.GetKeysBySchema("NoSuchSchema"));
		int money = main.GetUserData().money;
		main.GetUserData().money += 100;
		Assert.Equal(money + 100, main.GetUserData().money);

		Escape();
		Escape();
		Assert.Equal(1, Count("ExitGame"));

		Application.LoadLevel("ingame");
		Host.Frame();
		Assert.Same(main, Main.Sington());
		Assert.Equal(1, Count("Main"));
		Escape();
		Assert.Equal(0, Count("ExitGame"));
	}

	[Fact]
	public void GameData_ReferencesAndSavedValues()
	{
		Host.Reset();
		var data = Main.Sington().GetGameDate();
		GDECarData car;
		Assert.True(data.TryGetCustom("car1", out car));
		Assert.Equal(new[] { "paint1", "paint2", "paint3" }, car.paint_list.Select(p => p.Key));
		Assert.Equal("wheel1", car.nowwheel.resouce);
		car.nowpaint = car.paint_list[1];
		data.TryGetCustom("car1", out car);
		Assert.Equal(Color.red, car.nowpaint.paintcolor);
		Assert.False(data.TryGetCustom("car99", out car));
		Assert.Null(car);
	}

	[Fact]
	public void J04_TitleScreen()
	{
		Host.Reset();
		Cover cover = null;
		UITween freeModeTip = null;
		Host.Scene("Cover", () =>
		{
			cover = Make<Cover>("Cover");
			cover.music = Make<Toggle>("Music", cover.transform);
			cover.sound = Make<Toggle>("Sound", cover.transform);
			cover.music.isOn = cover.sound.isOn = true;
			cover.music.onValueChanged.AddListener(cover.OnMusic);
			cover.sound.onValueChanged.AddListener(cover.OnSound);
			cover.lockedFreeMode = Make<Image>("FreeModeLock", cover.transform).gameObject;
			freeModeTip = Make<UITween>("FreeModeTip", cover.transform);
			freeModeTip.tweenName = "FreeMode";
		});
		Scenes("Loading", "ingame", "Garage", "Help");
		Application.LoadLevel("Cover");
		Host.Frame();

		// Unpaid and with no ad, free mode stays locked and shows its unlock offer.
		Assert.True(cover.lockedFreeMode.activeSelf);
		cover.OnFreeMode();
		Assert.True(freeModeTip.isShow);
		cover.OnrealMoneyBy();
		cover.OnWatchAdUnlockMode();
		Host.Run(1f);
		Assert.True(cover.lockedFreeMode.activeSelf);
		Assert.Equal("Cover", Application.loadedLevelName);
		Assert.True(ZallalinSDK.Instance().CompleteRewardAdForTest());
		Assert.False(cover.lockedFreeMode.activeSelf);

		cover.sound.isOn = false;
		cover.music.isOn = false;
		Assert.Equal(new float?[] { 0, 0 }, new[] { PersistentAudioSettings.MixerVolume, PersistentAudioSettings.MusicVolume });

		// The first Play starts level 1 in the game; later ones go to the garage.
		Main.Sington().GetUserData().nowlevel = 4;
		Assert.Equal("Loading>ingame", SceneAfter(cover.OnPlayer));
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.False(cover.sound.isOn || cover.music.isOn);
		Assert.Equal("Loading>Garage", SceneAfter(cover.OnPlayer));
		Assert.False(ModeInfo.GetSington().IsInFreeMode());

		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.False(cover.lockedFreeMode.activeSelf);
		SceneAfter(cover.OnFreeMode);
		Assert.True(ModeInfo.GetSington().IsInFreeMode());
		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.StartsWith("Help>", SceneAfter(cover.OnHelp));
	}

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
		Assert.Equal(Enumerable.Range(1, 8), icons.Select(i => i.level));
		Assert.Equal(new[] { false, false, true }, icons.Take(3).Select(i => i.lockimage.enabled));
		Assert.Equal(new[] { true, true, false }, icons[1].stars.Select(s => s.enabled));
		Assert.Same(open, icons[1].levelImg.sprite);
		Assert.Equal("3", icons[2].unlockText.text);
		Assert.Equal(Vector3.zero, icons[2].star.transform.localScale);

		Assert.StartsWith("LevelSelect>", SceneAfter(icons[2].OnClick));
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
		Assert.Equal("Loading>ingame", SceneAfter(icons[1].OnClick));
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
	}

	/// <summary>The "MessageBox" prefab: a message and its four buttons with their labels.</summary>
	static void MessageBoxPrefab()
	{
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
		yes.onClick.AddListener(() => box.OnButtonClick(yes));
		Assert.Equal("Not enough cash!\nDo you wanna buy some?", box.transform.Find("messageText").GetComponent<Text>().text);
		yes.onClick.Invoke();
		Assert.Equal(WidgetName.ShopPanle, WidgetManager.Instance.GetTopWidget().Id);
		Assert.Equal("map1", Main.Sington().GetUserData().nowScene);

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

		select.nowButton = maps[3];
		select.Sake();
		Host.Run(0.1f);
		Assert.NotEqual(0f, maps[3].transform.localPosition.x);
		Host.Run(0.5f);
		Assert.Equal(0f, maps[3].transform.localPosition.x);
		Assert.Equal("Loading>Garage", SceneAfter(select.OnNext));
	}
}
