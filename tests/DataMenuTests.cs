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
}
