using System.Collections.Generic;
using System.Reflection;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Kit;

// Messages, scene flow and audio (issue 4): loading screen, message box, sound and music.
public class MessagesSceneAudioTests
{
	static float CoverAlpha() { return GameObject.Find("FadeEffect").GetComponentInChildren<Image>().color.a; }

	static int ingameLoads;

	static void LoadingScenes(bool isAsync, out Image fill)
	{
		ingameLoads = 0;
		Image img = null;
		Host.Scene("Cover", () => { });
		Host.Scene("Loading", () =>
		{
			img = Make<Image>("Fill");
			img.fillAmount = 0;
			var loading = Make<Loading>("Loading");
			loading.fillImage = img;
			loading.isAsync = isAsync;
			loading.keepTime = 3;
		});
		Host.Scene("ingame", () => ingameLoads++);
		Application.LoadLevel("Cover");
		Host.Frame();
		// The level was left paused (as the game's exit does); the fades still run.
		TimeManager.scale = 0;
		Loading.LoadScene("ingame", "Loading");
		Host.Run(1.9f);
		Assert.Equal("Cover", Application.loadedLevelName);
		Assert.InRange(CoverAlpha(), 0.9f, 1f);
		Host.Run(0.15f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Cover", ChangeScene.lastSceneName);
		Assert.Equal(1f, Time.timeScale);
		fill = img;
	}

	[Fact]
	public void J03_LoadingScreen()
	{
		Host.Reset();
		LoadingScenes(true, out var fill);
		var seen = new List<float>();
		for (int i = 0; i < 120 && Application.loadedLevelName == "Loading"; i++)
		{
			Host.Frame();
			if (fill != null && seen.LastIndexOf(fill.fillAmount) < 0) seen.Add(fill.fillAmount);
		}
		Assert.Equal("ingame", Application.loadedLevelName);
		// The bar starts empty and follows the load's progress up until the switch.
		Assert.Equal(0f, seen[0]);
		Assert.True(seen.Count > 1 && seen.TrueForAll(v => v < 1f));
		for (int i = 1; i < seen.Count; i++) Assert.True(seen[i] > seen[i - 1]);
		Host.Run(0.5f);
		Assert.Equal(0f, CoverAlpha());

		// Timed mode: keepTime counts down, then the scene changes once although Loading asks
		// every frame until it is gone.
		Host.Reset();
		LoadingScenes(false, out _);
		var loading = Object.FindObjectOfType<Loading>();
		Host.Run(1.5f);
		Assert.InRange(loading.value, 0.45f, 0.55f);
		Host.Run(1.6f);
		Assert.InRange(loading.value, 1f, 1.01f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("ingame", Application.loadedLevelName);
		Host.Run(2f);
		Assert.Equal("ingame", Application.loadedLevelName);
		Assert.Equal(1, ingameLoads);
	}

	static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	/// <summary>The "MessageBox" prefab: a message and four buttons with their labels.</summary>
	static MessageBox MessageBoxPrefab()
	{
		MessageBox box = null;
		Host.Build(() =>
		{
			box = Make<MessageBox>("MessageBox");
			SetField(box, "messageText", Make<Text>("Message", box.transform));
			foreach (var name in new[] { "ok", "yes", "no", "cancel" })
			{
				var button = Make<Button>(name, box.transform);
				SetField(box, name + "Button", button);
				if (name != "cancel") SetField(box, name + "ButtonText", Make<Text>("Label", button.transform));
			}
			Host.Prefab("MessageBox", box.gameObject);
		});
		return box;
	}

	static string Shown(MessageBox box)
	{
		var t = box.transform;
		string buttons = "";
		foreach (var name in new[] { "ok", "yes", "no", "cancel" })
			if (t.Find(name).gameObject.activeSelf) buttons += " [" + name + (name == "cancel" ? "" : ":" + t.Find(name + "/Label").GetComponent<Text>().text) + "]";
		return t.Find("Message").GetComponent<Text>().text + buttons;
	}

	static void Click(MessageBox box, string button) { box.transform.Find(button).GetComponent<Button>().onClick.Invoke(); }

	[Fact]
	public void J06_MessageBox()
	{
		Host.Reset();
		MessageBoxPrefab();
		var demo = Make<MessageBoxDemo>("Demo");
		// The box comes from Resources; its buttons call OnButtonClick with themselves, as the
		// prefab's OnClick entries do.
		var box = MessageBox.Instance();
		foreach (var b in box.GetComponentsInChildren<Button>(true)) { var button = b; b.onClick.AddListener(() => box.OnButtonClick(button)); }

		demo.ShowYesNo();
		Assert.True(box.gameObject.activeSelf);
		Assert.Equal("Do you want to have a test! [yes:Yes] [no:No]", Shown(box));
		Click(box, "no");
		Assert.Equal("You click No [ok:Get it]", Shown(box));
		Click(box, "ok");
		Assert.False(box.gameObject.activeSelf);

		demo.ShowOption();
		Assert.Equal("Which one would you choose? [yes:Die] [no:Live] [cancel]", Shown(box));
		Click(box, "cancel");
		Assert.Equal("You just give up! [ok:Get it]", Shown(box));

		// A tip's OK runs only its own action: the earlier dialog's Yes is cleared.
		int yes = 0, ok = 0;
		MessageBox.ShowYesNoDialog("Sure?", "Yes", () => yes++, "No", null);
		MessageBox.ShowTip("Done", "OK", () => ok++);
		Click(box, "yes");
		Click(box, "ok");
		Assert.Equal(new[] { 0, 1 }, new[] { yes, ok });
		Assert.False(box.gameObject.activeSelf);
		Assert.Same(box, MessageBox.Instance());
	}

	static AudioSource[] sources;

	/// <summary>A menu scene: sound and music toggles wired to SoundSetting, a car with two
	/// audio sources under SoundOpenClose, the scene's music and a click sound.</summary>
	static void SoundScene(string music)
	{
		var setting = Make<SoundSetting>("Setting");
		setting.sound = Make<Toggle>("Sound", setting.transform);
		setting.music = Make<Toggle>("Music", setting.transform);
		setting.sound.isOn = setting.music.isOn = true;
		setting.sound.onValueChanged.AddListener(setting.OnSound);
		setting.music.onValueChanged.AddListener(setting.OnMusic);
		var car = Make<SoundOpenClose>("Car");
		car.audioSource = new List<AudioSource>();
		sources = new[] { Make<AudioSource>("Engine", car.transform), Make<AudioSource>("Horn", car.transform) };
		Make<BGMStayCtrl>("Music").MusicName = music;
		Make<MasterAudioPlaySound>("Click").audioGroupName = "Menu_Click01";
	}

	static bool[] Enabled() { return System.Array.ConvertAll(sources, a => a.enabled); }

	[Fact]
	public void J09_SoundAndMusic()
	{
		Host.Reset();
		Host.Scene("Cover", () => SoundScene("Cover"));
		Host.Scene("Garage", () => SoundScene("Garage"));
		Application.LoadLevel("Cover");
		Host.Frame();
		Object.FindObjectOfType<MasterAudioPlaySound>().PlaySound();
		Assert.Contains("MasterAudio: play Menu_Click01", Host.Logs);
		Host.Run(1.1f);
		var playlist = MasterAudio.OnlyPlaylistController;
		Assert.Equal(PlaylistController.PlaylistStates.Playing, playlist.PlaylistState);
		Assert.Equal("Cover", playlist.PlaylistName);
		Assert.Equal(new[] { true, true }, Enabled());

		// Sound off: the volume is kept and every audio source is switched off at once.
		GameObject.Find("Sound").GetComponent<Toggle>().isOn = false;
		GameObject.Find("Music").GetComponent<Toggle>().isOn = false;
		Assert.Equal(0f, PersistentAudioSettings.MixerVolume);
		Assert.Equal(0f, PlayerPrefs.GetFloat("MA_musicVolume", -1));
		Assert.Equal(new[] { false, false }, Enabled());

		// The same scene again: the toggles come up off, the sources go off after a second, and
		// the music already playing is not started again.
		Application.LoadLevel("Cover");
		Host.Frame();
		Assert.False(GameObject.Find("Sound").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("Music").GetComponent<Toggle>().isOn);
		Host.Run(1.1f);
		Assert.Equal(new[] { false, false }, Enabled());
		Assert.Single(Host.Logs.FindAll(l => l == "MasterAudio: playlist Cover"));

		GameObject.Find("Sound").GetComponent<Toggle>().isOn = true;
		Assert.Equal(1f, PersistentAudioSettings.MixerVolume);
		Assert.Equal(new[] { true, true }, Enabled());

		// Another scene switches to its own playlist.
		Application.LoadLevel("Garage");
		Host.Run(0.2f);
		Assert.Equal("Garage", MasterAudio.OnlyPlaylistController.PlaylistName);
	}

	/// <summary>Hears notifications in both handler forms.</summary>
	class Ear : MonoBehaviour
	{
		public List<string> heard = new List<string>();
		void RideCar(NotificationCenter.Notification note) { heard.Add(note.name + " from " + note.sender.name + " " + ((Component)note.data["RideCar"]).name); }
		void UnRideCar() { heard.Add("UnRideCar"); }
		void Ping(NotificationCenter.Notification note) { heard.Add("Ping from " + note.sender.name); }
	}

	[Fact]
	public void RideFadesAndNotifiesObservers()
	{
		Host.Reset();
		var car = Make<VehicleController>("Car");
		var rider = Make<RideTriger>("Rider");
		rider.car = car.gameObject;
		var zone = rider.gameObject.AddComponent<BoxCollider>();
		zone.isTrigger = true;
		var driver = Make<Rigidbody>("Driver").gameObject.AddComponent<BoxCollider>();
		var ear = Make<Ear>("Ear");
		var gone = Make<Ear>("Gone");
		var center = NotificationCenter.DefaultCenter;
		center.AddObserver(ear, "RideCar");
		center.AddObserver(ear, "RideCar");
		center.AddObserver(ear, "UnRideCar");
		center.AddObserver(gone, "RideCar");
		center.AddObserver(car, "RideCar");
		Object.Destroy(gone.gameObject);
		Host.Frame();

		// V at the car while paused: the fade runs on real time, a second V during it is ignored,
		// and the car is entered once the screen is black.
		Host.TriggerEnter(zone, driver);
		TimeManager.scale = 0;
		for (int i = 0; i < 2; i++)
		{
			Host.Key(KeyCode.V, true);
			Host.Frame();
			Host.Key(KeyCode.V, false);
			Host.Run(0.3f);
		}
		Assert.False(car.isCanUse);
		Host.Run(0.45f);
		Assert.True(car.isCanUse);
		Assert.Equal(new[] { "RideCar from Rider Rider" }, ear.heard);
		Assert.InRange(CoverAlpha(), 0.5f, 1f);
		Host.Run(1f);
		Assert.Equal(0f, CoverAlpha());

		Host.Key(KeyCode.C, true);
		Host.Run(1.1f);
		Assert.False(car.isCanUse);
		Assert.Equal("UnRideCar", ear.heard[1]);

		// The sender hears its own post; a name nobody observes reaches no one.
		center.AddObserver(ear, "Ping");
		center.PostNotification(ear, "Ping");
		center.PostNotification(ear, "Nobody");
		Assert.Equal(new[] { "RideCar from Rider Rider", "UnRideCar", "Ping from Ear" }, ear.heard);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error") || l.StartsWith("Exception"));
	}

	[Fact]
	public void FreeModeUnlocksByStars()
	{
		Host.Reset();
		var main = Main.Sington();
		main.GetNowLevelData(1).nowStars = 3;
		main.GetNowLevelData(2).nowStars = 3;
		main.GetNowLevelData(4).nowStars = 1;
		FreeModeLockInfo info = null;
		System.Func<FreeModeLockInfo> menu = () =>
		{
			info = Make<FreeModeLockInfo>("FreeModeLock");
			info.nowAndDestStarNumber = new[] { Make<Text>("Stars", info.transform) };
			info.destStarNumber = info.nowStarNumber = new Text[0];
			info.freeModeObj = new[] { new GameObject("Lock") };
			info.tip = new GameObject("CanPlayTip");
			Host.Frame();
			return info;
		};
		menu();
		Assert.Equal("7/12", info.nowAndDestStarNumber[0].text);
		Assert.True(info.freeModeObj[0].activeSelf);
		Assert.False(info.tip.activeSelf);

		// Five more stars reach the 12 that UserData asks for.
		main.GetNowLevelData(3).nowStars = 3;
		main.GetNowLevelData(4).nowStars = 3;
		menu();
		Assert.False(info.freeModeObj[0].activeSelf);
		Assert.True(info.tip.activeSelf);

		// Inside free mode the can-play tip stays hidden.
		PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
		menu();
		Assert.False(info.freeModeObj[0].activeSelf);
		Assert.False(info.tip.activeSelf);
	}
}
