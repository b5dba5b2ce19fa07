/*
 * Tests the in-game level scene against a hand-built scene. The helpers build a car, a level and a
 * free-mode course and register them as prefabs with Host. Level() then loads "ingame" with the
 * camera, game rule and UI wired together, and returns a Session holding the handles the tests
 * read. Each test drives play with Host.Run and Host.Frame, trigger events and posted
 * notifications. It asserts on UI text, the camera view, Time.timeScale and the saved user data in
 * Main.Sington(). Tweens are kept by name so a test can ask whether a star or tip is in its shown
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The "ingame" scene: level session, fail and win triggers, free mode.</summary>
public class LevelSessionTests
{
	/// <summary>
	/// Handles into one loaded level; a new Session is made by each Level() call, so a test that
	/// calls Level() again must use the returned one.
	/// </summary>
	class Session
	{
		public CarParkGameRule rule;
		public CarParkUICtrl ui;
		public SmoothFollow cam;
		public GameObject[] layouts;
		public readonly Dictionary<string, UITween> tweens = new Dictionary<string, UITween>();
		/// <summary>
		/// Read through the rule on every access, so it is only set once the rule has spawned the
		/// car during the frames that Level() runs.
		/// </summary>
		public RCCCarControllerV2 car { get { return rule.userCar; } }
		/// <summary>
		/// Looked up by child name on every call; Car() adds this child, and the tests use it as
		/// the collider that touches zones and checkpoints.
		/// </summary>
		public Collider ParkCube { get { return car.transform.Find("ParkCube").GetComponent<Collider>(); } }
		/// <summary>
		/// Indexes the dictionary directly, so any name not registered in Level()'s tween list
		/// throws KeyNotFoundException.
		/// </summary>
		public bool Shown(string tween) { return tweens[tween].isShow; }
	}

	/// <summary>
	/// Parents with worldPositionStays false, then sets active last, so objects meant to start
	/// hidden are created already parented and inactive.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

	/// <summary>
	/// Reuses a BoxCollider the component already brought, else adds one, and marks it as a trigger
	/// so Host's trigger calls reach the zone's handlers.
	/// </summary>
	static T Zone<T>(string name, Transform parent) where T : Component
	{
		var t = Add<T>(name, parent);
		(t.GetComponent<BoxCollider>() ?? t.gameObject.AddComponent<BoxCollider>()).isTrigger = true;
		return t;
	}

	/// <summary>
	/// The Rigidbody is there because Unity raises trigger events only when one of the two
	/// colliders has a Rigidbody.
	/// </summary>
	static Collider Good(Transform parent)
	{
		var good = Add<BoxCollider>("good", parent);
		good.gameObject.AddComponent<Rigidbody>();
		return good;
	}

	/// <summary>The car "car1": a Player-tagged body with its inside/outside models, its own
	/// "Camera1" view, its radio and a ParkCube collider.</summary>
	static GameObject Car()
	{
		var car = Obj("car1");
		car.tag = "Player";
		car.AddComponent<BoxCollider>();
		car.AddComponent<RCCCarControllerV2>();
		var bus = car.AddComponent<BusObjects>();
		bus.outsideBusObject = Obj("Outside", car.transform);
		// The inside model starts hidden; J24 expects it to show and the outside to hide when the
		// view switches to FristCamera.
		bus.insideBusObject = Obj("Inside", car.transform, false);
		Add<BoxCollider>("ParkCube", car.transform);
		// Overrides Camera1's distance to 12, which J24 checks on the follow camera after the car
		// is spawned.
		car.AddComponent<OverrideLanvozaCamera>().overrideDatas = new[] { new SmoothFollowData { name = "Camera1", distance = 12 } };
		car.AddComponent<CarMachineCtrl>().radioui = Add<UiAnimation>("Radio", car.transform);
		// The radio starts hidden; J24 expects it active once the music starts and hidden again
		// when the music is stopped.
		car.GetComponent<CarMachineCtrl>().radioui.gameObject.SetActive(false);
		return car;
	}

	/// <summary>Level 1: start point, two mission points and the fail and win zones.</summary>
	static GameObject Level1()
	{
		var level = Obj("Level1");
		Obj("CarStartPoint", level.transform);
		// Two tagged mission points; J24 expects missionCount 2 and needs two BusPeopleGoInOver
		// posts before the final point shows.
		for (int i = 0; i < 2; i++) Obj("MissionPoint", level.transform).tag = "MissionPoint";
		Zone<EndTriger>("End", level.transform);
		Zone<OutSideTriger>("OutSide", level.transform);
		Zone<DeadZone>("DeadZone", level.transform);
		var goods = Zone<GoodTriger>("Goods", level.transform);
		// totleGoods matches the two goods below, which is why the goods text reads "1/2" after
		// one leaves.
		goods.totleGoods = 2;
		goods.goods = new[] { Good(level.transform).transform, Good(level.transform).transform };
		return level;
	}

	/// <summary>The free-mode course: 12 checkpoints under a FreeModeRandomPoint, 10 shown at once.</summary>
	static GameObject FreeCourse(GameObject effect)
	{
		var course = Add<FreeModeRandomPoint>("FreeMode");
		course.usingPoins = new List<GameObject>();
		course.points = Enumerable.Range(0, 12).Select(i =>
		{
			var point = Zone<GuideNodeReward>("Point" + i, course.transform);
			point.isFreeMode = true;
			point.eatEffect = effect;
			// All 12 start hidden; free mode is expected to activate 10 of them into usingPoins.
			point.gameObject.SetActive(false);
			return point.gameObject;
		}).ToList();
		return course.gameObject;
	}

	static Session Level(bool freeMode = false)
	{
		// Host.Reset runs first; the free-mode flag is set after it.
		Host.Reset();
		if (freeMode) PlayerPrefs.SetInt("IsFreeMode", 1);
		// Prefabs are registered under the resource paths the game code loads, such as
		// "Level/Level1" and "Bus/car1".
		Host.Build(() =>
		{
			var effect = Obj("Effect");
			Host.Prefab("Effect", effect);
			Host.Prefab("Level/Level1", Level1());
			Host.Prefab("Level/FreeMode", FreeCourse(effect));
			Host.Prefab("Bus/car1", Car());
			Host.Prefab("Tip2", Obj("Tip2"));
		});
		var s = new Session();
		Host.Scene("ingame", () =>
		{
			s.cam = Add<SmoothFollow>("Camera");
			// The view names the rule switches between; nowFollowData is compared against these
			// names.
			s.cam.followDatas = new[] { "Camera1", "FristCamera", "Camera2", "Dead", "CarBack" }.Select(n => new SmoothFollowData { name = n }).ToList();
			// Only Camera1 is listed, so the rear view on reversing is tested from Camera1.
			s.cam.gameObject.AddComponent<SmoothFollowCarBack>().useCameraList = new[] { "Camera1" };
			s.rule = Add<CarParkGameRule>("GameRule");
			s.rule.followCamera = s.cam;
			// Starts inactive; J24 expects it to become active after the second BusPeopleGoInOver.
			s.rule.finalPoint = Obj("FinalPoint", null, false);
			Add<CameraSpcData>("CameraData").list = new[] { "Camera1", "FristCamera" };
			var canvas = new GameObject("Canvas", typeof(Canvas)).transform;
			s.ui = Add<CarParkUICtrl>("UI", canvas);
			s.ui.gameRule = s.rule;
			s.rule.uiCtrl = s.ui;
			// Fills every public Text field of CarParkUICtrl with a Text named after the field, so
			// no such field is left null.
			foreach (var f in typeof(CarParkUICtrl).GetFields().Where(f => f.FieldType == typeof(Text)))
				f.SetValue(s.ui, Add<Text>(f.Name, canvas));
			s.rule.musicText = Add<Text>("Music", canvas);
			s.ui.pause = Obj("Pause", canvas, false);
			s.ui.win = Obj("Win", canvas, false);
			s.ui.fail = Obj("Fail", canvas, false);
			s.ui.result = Obj("Result", canvas, false);
			s.ui.blackmask = Obj("Black", canvas);
			s.ui.cashAnim = Add<GetRewardAnim>("Cash", canvas);
			var ctrl = Add<CarControlUI>("Controls", canvas);
			// One array is both stored in the Session and set as the control layouts; Wheel starts
			// hidden, and J24 expects the two to be swapped after 2 s.
			s.layouts = ctrl.ctrlLayouts = new[] { Obj("Wheel", ctrl.transform, false), Obj("Buttons", ctrl.transform) };
			// Each tween gets a RectTransform because it scales a UI element; tweenName and the
			// dictionary key are the same name.
			foreach (var n in new[] { "BestStar1", "BestStar2", "BestStar3", "Star1", "Star2", "Star3", "winOver", "MusicButon", "FreeModeTip" })
			{
				var t = new GameObject(n, typeof(RectTransform)).AddComponent<UITween>();
				t.transform.SetParent(canvas, false);
				t.tweenType = UITween.UITweenType.uiScale;
				t.tweenName = n;
				s.tweens[n] = t;
			}
		});
		// An empty Loading scene, so OnNextLevel has a scene to switch to.
		Host.Scene("Loading", () => { });
		Application.LoadLevel("ingame");
		// Two frames let the loaded scene's components start up before the test reads
		// rule.userCar.
		Host.Frame();
		Host.Frame();
		return s;
	}

	/// <summary>
	/// Posts with CarParkGameRule.single as the sender, standing in for the game's own
	/// notifications.
	/// </summary>
	static void Post(string name) { NotificationCenter.DefaultCenter.PostNotification(CarParkGameRule.single, name); }
	/// <summary>
	/// Counts log lines containing the text, used to check that a sound played exactly once.
	/// </summary>
	static int Logged(string line) { return Host.Logs.Count(l => l.Contains(line)); }

	[Fact]
	public void J24_LevelSession()
	{
		var s = Level();
		var car = s.car;
		var bus = car.GetComponent<BusObjects>();
		Assert.NotNull(GameObject.Find("Level1(Clone)"));
		Assert.Null(GameObject.Find("CarStartPoint"));
		Assert.Equal("car1(Clone)", car.name);
		Assert.Same(car.transform, s.cam.target);
		Assert.Equal(2, s.rule.missionCount);
		Assert.Equal(12f, s.cam.followDatas.Single(d => d.name == "Camera1").distance);
		// Before any play the best-time label shows "01:00".
		Assert.Equal("01:00", s.ui.bestTime.text);

		Host.Run(0.2f);
		Assert.Equal("Camera1", s.cam.nowFollowData.name);
		Assert.Equal("MUSIC 1", s.rule.musicText.text);
		Assert.Equal(PlaylistController.PlaylistStates.Playing, MasterAudio.OnlyPlaylistController.PlaylistState);
		Assert.True(car.GetComponent<CarMachineCtrl>().radioui.gameObject.activeSelf);

		// Reversing switches to the rear view, driving on switches back.
		car.GetComponent<Rigidbody>().velocity = -car.transform.forward * 5;
		Host.Frame();
		Host.Frame();
		Assert.Equal("CarBack", s.cam.nowFollowData.name);
		car.GetComponent<Rigidbody>().velocity = car.transform.forward * 5;
		Host.Frame();
		Host.Frame();
		Assert.Equal("Camera1", s.cam.nowFollowData.name);

		// CameraNextChange cycles through CameraSpcData's two names, so a second call returns to
		// Camera1 and saves index 0 as NowCamera.
		s.rule.CameraNextChange();
		Assert.Equal("FristCamera", s.cam.nowFollowData.name);
		Assert.True(bus.insideBusObject.activeSelf);
		Assert.False(bus.outsideBusObject.activeSelf);
		s.rule.CameraNextChange();
		Assert.Equal("Camera1", s.cam.nowFollowData.name);
		Assert.True(bus.outsideBusObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("NowCamera"));

		Host.Run(2f);
		Assert.True(s.layouts[0].activeSelf);
		Assert.False(s.layouts[1].activeSelf);

		s.rule.ShowPause();
		Assert.True(s.ui.pause.activeSelf);
		// While paused the clock must not move; after HidePause the panel is expected to be gone
		// within 1.1 s.
		float paused = s.rule.time;
		Host.Run(1f);
		Assert.Equal(paused, s.rule.time);
		s.rule.HidePause();
		Host.Run(1.1f);
		Assert.False(s.ui.pause.activeSelf);

		// About 40 s played: the clock is under the 3-star time (60 s).
		Host.Run(37.1f);
		Assert.Equal("00:59", s.ui.gameTimeText.text);
		Assert.True(s.Shown("BestStar1"));
		Assert.False(s.Shown("BestStar2"));
		Assert.Equal("00:40", s.ui.bestTime.text);

		// Ten changes from "MUSIC 1" reach "MUSIC 11", which the test expects to stop the
		// playlist, hide the radio and show the music button.
		for (int i = 0; i < 10; i++) s.rule.ChangeMusic();
		Assert.Equal("MUSIC 11", s.rule.musicText.text);
		Assert.Equal(PlaylistController.PlaylistStates.Stopped, MasterAudio.OnlyPlaylistController.PlaylistState);
		Assert.False(car.GetComponent<CarMachineCtrl>().radioui.gameObject.activeSelf);
		Assert.True(s.Shown("MusicButon"));

		Post("BusPeopleGoInOver");
		Assert.False(s.rule.finalPoint.activeSelf);
		Post("BusPeopleGoInOver");
		Assert.True(s.rule.finalPoint.activeSelf);
		Host.Run(1.1f);
		Assert.NotNull(GameObject.Find("Tip2(Clone)"));

		// Winning halves Time.timeScale at once; 2.1 s later the win panel is up and the game is
		// paused at 0.
		Post("MissionComplete");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(car.transform.Find("All Audio Sources").gameObject.activeSelf);
		Host.Run(2.1f);
		Assert.True(s.ui.win.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.Shown("Star1") && s.Shown("Star2"));
		Assert.False(s.Shown("Star3"));
		Assert.Equal("100", s.ui.starBonue.text);
		int timeBonus = int.Parse(s.ui.timeBonus.text);
		Assert.Equal((int)s.rule.time, timeBonus);
		// Starting money 1000, plus 100 for two new stars, plus a time bonus equal to the
		// remaining time truncated to an int.
		Assert.Equal(1000 + 100 + timeBonus, Main.Sington().GetUserData().money);
		Assert.Equal(2, Main.Sington().GetNowLevelData(1).nowStars);
		Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
		Assert.False(s.Shown("winOver"));
		Host.Run(1.7f);
		Assert.True(s.Shown("winOver"));

		// Expected to advance nowlevel to 2 at once, then within 3 s load Loading with Garage as
		// the next scene.
		s.rule.OnNextLevel();
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
		Host.Run(3f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Garage", Loading.loadName);
	}

	[Fact]
	public void Level_TimeOutFailsOnceAndWinPaysOnlyNewStars()
	{
		var s = Level();
		// Steps of 0.1 s past the time limit; the fail panel follows 1.1 s after the "Time Out!"
		// message.
		Host.Run(100.5f, 0.1f);
		Assert.Equal("Time Out!", s.ui.infoText.text);
		Host.Run(1.1f);
		Assert.True(s.ui.fail.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// A later OutSide post must not replace the message or play the timeout sound a second
		// time.
		Post("OutSide");
		Host.Run(5f);
		Assert.Equal("Time Out!", s.ui.infoText.text);
		Assert.Equal(1, Logged("play TimeOut"));

		s = Level();
		// With two stars already saved, winning three pays only for the one new star: 1 × 50,
		// shown as "x1    x50".
		Main.Sington().GetNowLevelData(1).nowStars = 2;
		Post("MissionComplete");
		Host.Run(2.1f);
		Assert.True(s.Shown("Star3"));
		Assert.Equal("50", s.ui.starBonue.text);
		Assert.Equal("x1    x50", s.ui.starInfo.text);
		Assert.Equal(3, Main.Sington().GetNowLevelData(1).nowStars);

		// A win with a second left stops the clock: no timeout follows it.
		s = Level();
		// Winning at 99 s with steps of 0.1 s freezes the clock, so rule.time is unchanged 3.1 s
		// later and no fail panel appears.
		Host.Run(99f, 0.1f);
		Post("MissionComplete");
		float left = s.rule.time;
		Host.Run(3.1f);
		Assert.True(s.ui.win.activeSelf);
		Assert.False(s.ui.fail.activeSelf);
		Assert.Equal(left, s.rule.time);
	}

	[Fact]
	public void J25_FailAndWinTriggers()
	{
		var s = Level();
		var zone = Object.FindObjectOfType<GoodTriger>();
		Collider inGoods = zone.GetComponent<Collider>(), good0 = zone.goods[0].GetComponent<Collider>(), good1 = zone.goods[1].GetComponent<Collider>();
		Assert.Null(zone.goods[0].parent);
		// One good leaving the goods zone changes the count to "1/2".
		Host.TriggerExit(inGoods, good0);
		Assert.Equal("1/2", s.ui.goodText.text);
		Host.TriggerExit(inGoods, good1);
		// A good that leaves and comes back within the waiting time is expected to leave the count
		// and the message unchanged.
		Host.TriggerEnter(inGoods, good1);
		Host.Run(1.2f);
		Assert.Equal("1/2", s.ui.goodText.text);
		Assert.True(string.IsNullOrEmpty(s.ui.infoText.text));
		// Once both goods are out, the loss message comes after 1.1 s and the fail panel after
		// another 2.1 s.
		Host.TriggerExit(inGoods, good1);
		Host.Run(1.1f);
		Assert.Equal("All the goods lost!", s.ui.infoText.text);
		Host.Run(2.1f);
		Assert.True(s.ui.fail.activeSelf);

		s = Level();
		var end = Object.FindObjectOfType<EndTriger>().GetComponent<Collider>();
		// A good entering the end zone must not win; only the car's collider does.
		Host.TriggerEnter(end, Object.FindObjectOfType<GoodTriger>().goods[0].GetComponent<Collider>());
		Host.Run(2.1f);
		Assert.False(s.ui.win.activeSelf);
		Assert.True(Host.TriggerEnter(end, s.car.GetComponent<Collider>()));
		Host.Run(2.1f);
		Assert.True(s.ui.win.activeSelf);
	}

	[Fact]
	public void OutSideAndDeadZone_CrashTheCar()
	{
		var s = Level();
		var outside = Object.FindObjectOfType<OutSideTriger>().GetComponent<Collider>();
		// Entering twice is expected to act once: the Dead view, no control, half speed and one
		// timeout sound.
		Host.TriggerEnter(outside, s.car.GetComponent<Collider>());
		Host.TriggerEnter(outside, s.car.GetComponent<Collider>());
		Assert.Equal("Dead", s.cam.nowFollowData.name);
		Assert.False(s.car.canControl);
		Assert.Equal(0.5f, Time.timeScale);
		// The crash raises the car's centre of mass to (0, 5, 0).
		Assert.Equal(new Vector3(0, 5, 0), s.car.GetComponent<Rigidbody>().centerOfMass);
		s.rule.ShowPause();
		// Pause is refused while the crash sequence runs.
		Assert.False(s.ui.pause.activeSelf);
		Host.Run(3.1f);
		Assert.Equal("Your vehicle crashed!", s.ui.infoText.text);
		Host.Run(2.1f);
		Assert.True(s.ui.fail.activeSelf);
		Assert.Equal(1, Logged("play TimeOut"));

		s = Level();
		// A DeadZone hit by ParkCube leaves the camera on a separate target placed at the car's
		// position (3, 0, 7), seen from the CarBack view.
		s.car.transform.position = new Vector3(3, 0, 7);
		Host.TriggerEnter(Object.FindObjectOfType<DeadZone>().GetComponent<Collider>(), s.ParkCube);
		Host.Run(1.1f);
		Assert.NotSame(s.car.transform, s.cam.target);
		Assert.Equal(new Vector3(3, 0, 7), s.cam.target.position);
		Assert.Equal("CarBack", s.cam.nowFollowData.name);
		Assert.Equal("Your vehicle crashed!", s.ui.infoText.text);
	}

	[Fact]
	public void ColliderTriggerChecker_FiltersAndTracksTheFirst()
	{
		Host.Reset();
		Host.Layer(8, "Car");
		var checker = Zone<ColliderTriggerChecker>("Checker", null);
		checker.specialName = "Cube";
		// A mask with bit 8 set matches only colliders on the "Car" layer.
		checker.targetLayer = 1 << 8;
		checker.targetTag.Add("Player");
		var log = new List<string>();
		checker.triggerInColliderAction.AddListener(c => log.Add("in " + c.name));
		checker.triggerExitColliderAction.AddListener(c => log.Add("out " + c.name));
		// Each body gets a Rigidbody so trigger events fire, and the Player tag the checker asks
		// for.
		Collider Body(string name, int layer)
		{
			var c = Add<BoxCollider>(name);
			c.gameObject.AddComponent<Rigidbody>();
			c.gameObject.layer = layer;
			c.tag = "Player";
			return c;
		}
		// Only ParkCube and CubeB pass every filter: "Cube" is on layer 0 and "Box" lacks "Cube"
		// in its name.
		Collider park = Body("ParkCube", 8), other = Body("CubeB", 8), wrongLayer = Body("Cube", 0), wrongName = Body("Box", 8);
		var zone = checker.GetComponent<Collider>();
		Host.TriggerEnter(zone, wrongLayer);
		Host.TriggerEnter(zone, wrongName);
		Host.TriggerEnter(zone, park);
		// With only the first tracked, CubeB entering and leaving while ParkCube is inside
		// produces no events.
		Host.TriggerEnter(zone, other);
		Host.TriggerExit(zone, other);
		Host.TriggerExit(zone, park);
		Assert.Equal(new[] { "in ParkCube", "out ParkCube" }, log);

		checker.OnlyTriggerWithFirstOne = false;
		checker.colliderType = ColliderTriggerChecker.ColliderType.OnlyTrigger;
		// OnlyTrigger ignores ParkCube, a non-trigger collider, so the log stays at two entries.
		Host.TriggerEnter(zone, park);
		Assert.Equal(2, log.Count);
		// OnlyCollider with first-only off is expected to log ParkCube in, then CubeB in and out,
		// with no "out ParkCube" entry.
		checker.colliderType = ColliderTriggerChecker.ColliderType.OnlyCollider;
		Host.TriggerEnter(zone, park);
		Host.TriggerEnter(zone, other);
		Host.TriggerExit(zone, park);
		Host.TriggerExit(zone, other);
		Assert.Equal(new[] { "in ParkCube", "out ParkCube", "in ParkCube", "in CubeB", "out CubeB" }, log);
	}

	[Fact]
	public void J28_FreeMode()
	{
		Host.Reset();
		FreeModeLockInfo Lock()
		{
			var info = Add<FreeModeLockInfo>("Lock");
			info.destStarNumber = info.nowStarNumber = new Text[0];
			info.nowAndDestStarNumber = new[] { Add<Text>("Stars") };
			info.freeModeObj = new[] { Obj("Locked") };
			info.tip = Obj("Tip", null, false);
			// Start is called by hand because no frame runs here.
			info.Start();
			return info;
		}
		var locked = Lock();
		Assert.Equal("0/12", locked.nowAndDestStarNumber[0].text);
		Assert.True(locked.freeModeObj[0].activeSelf);
		// Four levels with three stars each make 12, which unlocks free mode and shows the tip.
		for (int i = 1; i <= 4; i++) Main.Sington().GetNowLevelData(i).nowStars = 3;
		var open = Lock();
		Assert.False(open.freeModeObj[0].activeSelf);
		Assert.True(open.tip.activeSelf);

		var s = Level(freeMode: true);
		var course = Object.FindObjectOfType<FreeModeRandomPoint>();
		Assert.Equal(10, course.usingPoins.Count);
		Assert.True(course.usingPoins.All(p => p.activeSelf));
		// Free mode starts with 10 of the 12 points active and shows the third best star.
		Assert.True(s.Shown("BestStar3"));
		// The free-mode tip pauses the game after 1.1 s; 3 s later the game is running again.
		Host.Run(1.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.Shown("FreeModeTip"));
		Host.Run(3f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.rule.time > 1.5f);

		var first = course.usingPoins[0];
		// An entered point is hidden and stays in the points list; +250 is shown at 2.1 s and paid
		// 1.1 s later.
		Host.TriggerEnter(first.GetComponent<Collider>(), s.ParkCube);
		Assert.False(first.activeSelf);
		Assert.Contains(first, course.points);
		Host.Run(2.1f);
		Assert.Equal("+250", s.ui.cashAnimText.text);
		Assert.Equal(1000, Main.Sington().GetUserData().money);
		Host.Run(1.1f);
		Assert.Equal(1250, Main.Sington().GetUserData().money);

		// Three more points at 250 each bring the money to 1000 + 4 × 250 = 2000.
		for (int i = 0; i < 3; i++) Host.TriggerEnter(course.usingPoins[0].GetComponent<Collider>(), s.ParkCube);
		Assert.Equal(9, course.usingPoins.Count(p => p.activeSelf));
		Host.Run(3.5f);
		Assert.Equal(2000, Main.Sington().GetUserData().money);

		// Exiting shows the result with four points at 250 and a total of 1000.
		s.rule.OnExit();
		Assert.True(s.ui.result.activeSelf);
		Assert.Equal("x4    x250", s.ui.freeBonue.text);
		Assert.Equal("1000", s.ui.freeTotalInfo.text);
	}
}
