using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrafficRoadControlsTests
{
	class Traffic
	{
		public EasyTrafficSystem sys;
		public TrafficInfoPoint a, b, c;
		public Collider player, playerBody;
	}

	static TrafficInfoPoint Point(string name, Vector3 pos, bool isIn)
	{
		var p = new GameObject(name).AddComponent<TrafficInfoPoint>();
		p.transform.position = pos;
		p.isIn = isIn;
		p.connnetPoints = new TrafficInfoPoint[0];
		return p;
	}

	// Layers 8 CarCreatTrigger, 9 NpcCar, 10 Ground, 11 Barrier; a flat ground; the player's car
	// with its "CarMainTrigger"; spawn point A beside join point B, which leads on to C.
	static Traffic BuildTraffic(int maxNpc)
	{
		Host.Layer(8, "CarCreatTrigger"); Host.Layer(9, "NpcCar"); Host.Layer(10, "Ground"); Host.Layer(11, "Barrier");
		var t = new Traffic();
		Host.Build(() =>
		{
			var ground = new GameObject("Ground") { layer = 10 }.AddComponent<BoxCollider>();
			ground.center = new Vector3(0, -0.5f, 0); ground.size = new Vector3(500, 1, 500);
			var car = new GameObject("NpcCar") { layer = 9 };
			car.AddComponent<Rigidbody>();
			car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
			var npc = car.AddComponent<NpcCar>();
			npc.ray = new GameObject("Ray").transform; npc.ray.SetParent(car.transform); npc.ray.localPosition = new Vector3(0, 0.5f, 2.1f);
			npc.wheels = new[] { new GameObject("Wheel").transform };
			npc.wheels[0].SetParent(car.transform);
			npc.groundLayer = 1 << 10; npc.barrierLayer = 1 << 11; npc.hitSleepTime = 3;
			Host.Prefab("NpcCar", car);
			var playerCar = new GameObject("Bus");
			playerCar.transform.position = new Vector3(0, 0, -30);
			playerCar.AddComponent<Rigidbody>();
			t.playerBody = playerCar.AddComponent<BoxCollider>();
			var trig = new GameObject("CarMainTrigger");
			trig.transform.SetParent(playerCar.transform, false);
			t.player = trig.AddComponent<BoxCollider>();
			t.player.isTrigger = true;
			t.a = Point("A", Vector3.zero, false);
			t.b = Point("B", new Vector3(0, 0, 0.5f), true);
			t.c = Point("C", new Vector3(0, 0, 40), true);
			t.b.nextTrafficPoint = t.c;
			t.sys = new GameObject("Traffic").AddComponent<EasyTrafficSystem>();
			t.sys.cars = new[] { car };
			t.sys.npcList = new List<NpcCar>();
			t.sys.maxNpc = maxNpc;
		});
		Host.Frame();
		return t;
	}

	// The player's area reaches a point; the spawn is random (89 in 100), so it may take a few tries.
	static void Reach(Traffic t, TrafficInfoPoint p, int expected)
	{
		var sphere = p.GetComponent<SphereCollider>();
		for (int i = 0; i < 30 && t.sys.npcList.Count < expected; i++) Host.TriggerEnter(t.player, sphere);
	}

	[Fact]
	public void J29_Traffic()
	{
		Host.Reset();
		var t = BuildTraffic(2);
		// Awake snapped A onto B and linked it; Start put the points on their layer and gave A a trigger.
		Assert.Equal(t.b.transform.position, t.a.transform.position);
		Assert.Same(t.b, t.a.nextTrafficPoint);
		Assert.Equal(8, t.a.gameObject.layer);
		Assert.NotNull(t.a.GetComponent<SphereCollider>());
		Assert.Null(t.b.GetComponent<SphereCollider>());
		// The points ignore the other named layers: a body on "Ground" passes through unnoticed.
		var rock = new GameObject("Rock") { layer = 10 }.AddComponent<BoxCollider>();
		rock.gameObject.AddComponent<Rigidbody>();
		Assert.False(Host.TriggerEnter(rock, t.a.GetComponent<SphereCollider>()));

		Reach(t, t.a, 1);
		var npc = t.sys.npcList[0];
		Assert.Equal(t.a.transform.position, npc.transform.position);
		Assert.Same(t.a, npc.target);

		// It drives on point to point, along the ground, at about 5 per second.
		Host.Run(1f);
		Assert.Same(t.c, npc.target);
		Assert.InRange(npc.transform.position.z, 4.5f, 6.7f);
		Assert.InRange(npc.transform.position.y, -0.01f, 0.01f);

		// The player's car hits it: it stops, then drives on after 2 to 3 s.
		Assert.True(Host.CollisionEnter(npc.GetComponent<Collider>(), t.playerBody));
		Assert.Equal(NpcCar.NpcCarState.hit, npc.state);
		float z = npc.transform.position.z;
		Host.Run(1.9f);
		Assert.Equal(z, npc.transform.position.z);
		Host.Run(1.2f);
		Assert.Equal(NpcCar.NpcCarState.run, npc.state);
		Assert.True(npc.transform.position.z > z);

		// No more than maxNpc cars.
		Reach(t, t.a, 2);
		Assert.Equal(2, t.sys.npcList.Count);
		Reach(t, t.a, 3);
		Assert.Equal(2, t.sys.npcList.Count);
		Assert.Equal(2, Object.FindObjectsOfType<NpcCar>().Length);

		// A car the player's area leaves is removed.
		Host.TriggerExit(t.player, npc.GetComponent<Collider>());
		Host.Frame();
		Assert.True(npc == null);
		Assert.Single(Object.FindObjectsOfType<NpcCar>());
	}

	[Fact]
	public void Traffic_NullCleanupBarrierAndParkPoint()
	{
		Host.Reset();
		var t = BuildTraffic(3);
		Reach(t, t.a, 1); Reach(t, t.a, 2); Reach(t, t.a, 3);
		var third = t.sys.npcList[2];
		// The first two leave: the clean-up drops both destroyed entries before the next spawn.
		Host.TriggerExit(t.player, t.sys.npcList[0].GetComponent<Collider>());
		Host.TriggerExit(t.player, t.sys.npcList[1].GetComponent<Collider>());
		Host.Frame();
		for (int i = 0; i < 30 && t.sys.npcList.Exists(c => c == null); i++) Host.TriggerEnter(t.player, t.a.GetComponent<SphereCollider>());
		Assert.Equal(2, t.sys.npcList.Count);
		Assert.DoesNotContain(t.sys.npcList, c => c == null);
		Assert.Same(third, t.sys.npcList[0]);

		// A point occupied by an NpcCar spawns nothing.
		var fresh = Point("D", new Vector3(100, 0, 0), false);
		Host.Frame();
		var sphere = fresh.GetComponent<SphereCollider>();
		Host.TriggerEnter(third.GetComponent<Collider>(), sphere);
		Assert.Single(fresh.occupyCars);
		for (int i = 0; i < 10; i++) Host.TriggerEnter(t.player, sphere);
		Assert.Equal(2, t.sys.npcList.Count);

		// A barrier seen ahead brakes the car to a stop short of it.
		Host.Run(1f);
		var barrier = new GameObject("Wall") { layer = 11 }.AddComponent<BoxCollider>();
		barrier.transform.position = third.ray.position + third.ray.forward * 1.05f;
		barrier.size = new Vector3(4, 4, 1);
		Host.Run(0.5f);
		Assert.Equal(0f, third.nowSpeed);
		Assert.True(third.ray.position.z < barrier.transform.position.z - 0.5f);

		// The parked cube reports the point's pose, turned round when it faces against the point.
		var cube = new GameObject("ParkCube").AddComponent<BoxCollider>();
		cube.gameObject.AddComponent<Rigidbody>();
		cube.transform.forward = Vector3.back;
		Host.TriggerEnter(cube, t.a.GetComponent<SphereCollider>());
		Assert.Equal(t.a.transform.position, t.sys.oldCarPosition);
		Assert.Equal(180f, t.sys.oldCarAngle.y, 2);
	}

	[Fact]
	public void AICar_FollowsRoadPoints()
	{
		Host.Reset();
		AICar ai = null;
		RoadPoint p1 = null, p2 = null, p3 = null;
		Host.Build(() =>
		{
			p1 = new GameObject("P1").AddComponent<RoadPoint>();
			p2 = new GameObject("P2").AddComponent<RoadPoint>();
			p3 = new GameObject("P3").AddComponent<RoadPoint>();
			p2.next = p3;
			p1.gameObject.AddComponent<SphereCollider>().isTrigger = true;
			p2.gameObject.AddComponent<SphereCollider>();
			p2.gameObject.AddComponent<Rigidbody>();
		});
		// Two overlapping points merge before Start: P1 takes P2's next and P2 goes.
		Host.TriggerEnter(p1.GetComponent<Collider>(), p2.GetComponent<Collider>());
		Assert.Same(p3, p1.next);
		Host.Frame();
		Assert.True(p2 == null);
		// The points remove themselves at Start: the car follows points kept out of play (inactive).
		Host.Build(() =>
		{
			p1 = new GameObject("Q1").AddComponent<RoadPoint>(); p1.transform.position = new Vector3(10, 5, 0);
			p2 = new GameObject("Q2").AddComponent<RoadPoint>(); p2.transform.position = new Vector3(0, 0, 30);
			p1.next = p2;
			p1.gameObject.SetActive(false); p2.gameObject.SetActive(false);
			ai = new GameObject("AI").AddComponent<AICar>();
			ai.gameObject.AddComponent<Rigidbody>();
			ai.point = p1;
		});
		// It turns toward P1 in yaw only, at 100 degrees a second, and always drives at 10.
		Host.Frame(0.5f);
		Assert.Equal(50f, ai.transform.eulerAngles.y, 1);
		Assert.Equal(0f, ai.transform.eulerAngles.x, 1);
		var v = ai.GetComponent<Rigidbody>().velocity;
		Assert.Equal(10f, new Vector3(v.x, 0, v.z).magnitude, 1);
		// Within 3 units the car takes the next one.
		ai.transform.position = new Vector3(9, 5, 0);
		Host.Frame();
		Assert.Same(p2, ai.point);
	}

	static MapData Data(Vector2 inMap, float[] rot, params Vector2[] outMap) { return new MapData { inMap = inMap, outRotate = rot, outMap = outMap }; }

	// A tile prefab with its theme children "0".."3", each with scenery to batch.
	static GameObject Tile(string name, bool easy, bool medium, bool is90)
	{
		var go = new GameObject(name);
		var map = go.AddComponent<Map>();
		map.easy = easy; map.medium = medium; map.is90 = is90;
		for (int i = 0; i < 4; i++) new GameObject(i.ToString(), typeof(MeshRenderer)).transform.SetParent(go.transform);
		return go;
	}

	[Fact]
	public void J30_RoadBuilder()
	{
		Host.Reset();
		Vector2 up = new Vector2(0, 1), right = new Vector2(1, 0), left = new Vector2(-1, 0), down = new Vector2(0, -1);
		RoadMapCreator editor = null;
		GameObject straight = null, corner = null, start = null, end = null;
		Host.Build(() =>
		{
			// The road data: a straight keeps its heading; a corner turns left or right.
			var road0 = new GameObject("0Road").AddComponent<Map>();
			road0.mapDatas = new[] { Data(up, new[] { 0f }, up), Data(right, new[] { 90f }, right), Data(left, new[] { 270f }, left), Data(down, new[] { 180f }, down) };
			Host.Prefab("RoadMapData/0Road", road0.gameObject);
			var road90 = new GameObject("90Road").AddComponent<Map>();
			road90.mapDatas = new[] { Data(up, new[] { 0f, 270f }, right, left), Data(right, new[] { 90f, 0f }, down, up),
				Data(left, new[] { 270f, 180f }, up, down), Data(down, new[] { 180f, 90f }, left, right) };
			Host.Prefab("RoadMapData/90Road", road90.gameObject);
			straight = Tile("Straight", true, false, false); corner = Tile("Corner", false, true, true);
			start = new GameObject("Start", typeof(Map)); end = new GameObject("End", typeof(Map));
			foreach (var p in new[] { straight, corner, start, end }) Host.Prefab(p.name, p);
			editor = new GameObject("Road", typeof(MissionHandle)).AddComponent<RoadMapCreator>();
			editor.maps = new[] { straight, corner };
			editor.easyCount = 2; editor.mediumCount = 1;
			editor.startMap = start; editor.endMap = end;
			editor.mapsName = new List<string>(); editor.mapsPosition = new List<Vector3>(); editor.mapsAnlge = new List<Vector3>();
		});

		// The designer builds a random road: two easy tiles and one medium, a grid step (130) apart.
		Host.ContextMenu(editor, "CreatMap");
		Assert.Equal(5, editor.transform.childCount);
		Assert.Equal(2, editor.mapsName.FindAll(n => n == "Straight").Count);
		Assert.Single(editor.mapsName, "Corner");
		Assert.Equal(39f, editor.BestTime);
		Assert.Equal(Vector3.zero, editor.startMapPosition);
		Assert.Equal(new Vector3(0, 0, 130), editor.mapsPosition[0]);
		for (int i = 1; i < editor.loadmap.Count; i++)
			Assert.Equal(130f, Vector3.Distance(editor.loadmap[i - 1].transform.position, editor.loadmap[i].transform.position), 3);
		Assert.Equal(editor.endMapPosition, editor.loadmap[4].transform.position);
		Host.ContextMenu(editor, "CopyMaps");

		// The player chooses the third map; the level scene rebuilds the saved road at Start, in its
		// theme 2 with light snow.
		var map3 = Kit.Make<SceneButton>("Map3");
		Main.Sington().GetGameDate().TryGetCustom("map3", out map3.data);
		map3.data.isunlcok = true;
		map3.outLine = Kit.Make<Image>("OutLine", map3.transform);
		map3.levelSelct = Kit.Make<SelectType1>("Levels");
		map3.levelSelct.content = Kit.Make<RectTransform>("Pages", map3.levelSelct.transform);
		map3.OnClick();
		RoadMapCreator level = null;
		SceneChanger changer = null;
		Host.Scene("Level", () =>
		{
			changer = new GameObject("SceneChanger").AddComponent<SceneChanger>();
			changer.smallSnow = new GameObject("SmallSnow"); changer.bigSnow = new GameObject("BigSnow");
			var handle = new GameObject("Road").AddComponent<MissionHandle>();
			handle.nodesSave = new List<MissionNodeData>();
			new GameObject("Node").AddComponent<NoUseNode>().transform.SetParent(handle.transform);
			level = handle.gameObject.AddComponent<RoadMapCreator>();
			level.maps = new GameObject[0];
			Host.ContextMenu(level, "PasteMaps");
			level.startMap = start; level.endMap = end; level.weather = 1;
			level.mapsName = new List<string>(editor.mapsName);
			level.mapsPosition = new List<Vector3>(editor.mapsPosition);
			level.mapsAnlge = new List<Vector3>(editor.mapsAnlge);
			level.startMapPosition = editor.startMapPosition; level.startMapAngle = editor.startMapAngle;
			level.endMapPosition = editor.endMapPosition; level.endMapAngle = editor.endMapAngle;
		});
		Application.LoadLevel("Level");
		Host.Frame(); Host.Frame();
		Assert.Equal(new[] { straight, corner }, level.maps);
		var tiles = level.GetComponentsInChildren<Map>();
		Assert.Equal(5, tiles.Length);
		for (int i = 0; i < 3; i++)
		{
			var tile = level.transform.GetChild(i + 1);
			Assert.StartsWith(editor.mapsName[i], tile.name);
			Assert.Equal(editor.mapsPosition[i], tile.position);
			Assert.False(tile.Find("0").gameObject.activeSelf);
			Assert.True(tile.Find("2").gameObject.activeSelf);
			Assert.False(tile.Find("3").gameObject.activeSelf);
		}
		Assert.True(changer.smallSnow.activeSelf);
		Assert.False(changer.bigSnow.activeSelf);
		// The mission chain started.
		Assert.True(level.GetComponentInChildren<NoUseNode>().nextNodes.Count == 0);
	}

	[Fact]
	public void LevelCreator_TrimsLevel()
	{
		Host.Reset();
		LevelCreator lc = null;
		var missions = new List<GameObject>();
		var finals = new List<GameObject>();
		Host.Build(() =>
		{
			for (int i = 0; i < 6; i++) { var m = new GameObject("M" + i); m.transform.position = new Vector3(i * 10, 0, 0); m.transform.eulerAngles = new Vector3(0, 90, 0); missions.Add(m); }
			for (int i = 0; i < 3; i++) finals.Add(new GameObject("F" + i));
			lc = new GameObject("LevelCreator").AddComponent<LevelCreator>();
			lc.missionlist = new List<GameObject>(missions);
			lc.finallist = new List<GameObject>(finals);
			lc.startpoint = new GameObject("StartPoint").transform;
		});
		Host.ContextMenu(lc, "CreatLevel");
		// Four missions and one final are picked to stay; the rest are deleted.
		Assert.Equal(4, missions.FindAll(m => m != null).Count);
		Assert.Single(finals.FindAll(f => f != null));
		// The start point sits 2.5 above one of the deleted missions, turned like it.
		var p = lc.startpoint.position;
		Assert.Equal(2.5f, p.y, 3);
		var deletedX = new List<float>();
		for (int i = 0; i < 6; i++) if (missions[i] == null) deletedX.Add(i * 10);
		Assert.Contains(p.x, deletedX);
		Assert.Equal(90f, lc.startpoint.eulerAngles.y, 2);
	}

	[Fact]
	public void J31_ControlsAndCamera()
	{
		Host.Reset();
		GameObject brake = new GameObject("Brake"), right = new GameObject("Right"), left = new GameObject("Left");
		Rigidbody body = null; Animator driver = null; DirCtrl dir = null; CameraTouchCtrl cam = null; Transform hero = null;
		Host.Build(() =>
		{
			var car = new GameObject("Bus");
			body = car.AddComponent<Rigidbody>();
			var lights = car.AddComponent<CarLightsCtrl>();
			lights.breakLight = new[] { brake }; lights.rightLight = new[] { right }; lights.leftLight = new[] { left };
			driver = new GameObject("Driver").AddComponent<Animator>();
			driver.gameObject.AddComponent<DriverMan>();
			dir = new GameObject("Dpad").AddComponent<DirCtrl>();
			dir.button = dir.gameObject.AddComponent<CnControls.DpadAxis>();
			dir.dButton = new GameObject("D").AddComponent<TwoStateButton>(); dir.rButton = new GameObject("R").AddComponent<TwoStateButton>();
			foreach (var b in new[] { dir.dButton, dir.rButton }) { b.normalObj = new GameObject("N"); b.selectedObj = new GameObject("S"); }
			cam = new GameObject("Camera").AddComponent<CameraTouchCtrl>();
			cam.speed = 100; cam.angle = new Vector3(30, 0, 0);
			hero = new GameObject("Hero", typeof(UnityStandardAssets.Copy._2D.PlatformerCharacter2D), typeof(UnityStandardAssets.Copy._2D.Platformer2DUserControl)).transform;
		});
		Host.Frame();
		// The D-pad starts on drive.
		Assert.Equal(1f, dir.button.AxisMultiplier);
		Assert.True(dir.dButton.selectedObj.activeSelf && dir.rButton.normalObj.activeSelf && !dir.rButton.selectedObj.activeSelf);
		Assert.True(driver.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"));

		// Steering right while driving: right signal, driver turns right, the 2D hero runs right.
		Host.Axis("Horizontal", 1); Host.Axis("Vertical", 1);
		Host.Frame();
		Assert.True(right.activeSelf);
		Assert.False(left.activeSelf || brake.activeSelf);
		Assert.True(driver.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"));
		Host.Run(1f);
		Assert.InRange(hero.position.x, 9.5f, 10.5f);
		Host.Axis("Horizontal", -1);
		Host.Button("Jump", true);
		Host.Run(0.1f);
		Assert.True(left.activeSelf && brake.activeSelf && !right.activeSelf);
		Assert.True(driver.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"));
		Assert.True(hero.position.y > 0.3f);
		Assert.True(hero.localScale.x < 0);
		Host.Button("Jump", false);

		// Reverse on the D-pad; backing up faster than 2 beeps at once and every second after.
		dir.OnDown();
		Assert.Equal(-1f, dir.button.AxisMultiplier);
		Assert.True(dir.rButton.selectedObj.activeSelf && dir.dButton.normalObj.activeSelf);
		Host.Axis("Horizontal", 0); Host.Axis("Vertical", -1);
		body.velocity = new Vector3(0, 0, -3);
		Host.Run(2f);
		Assert.Equal(2, Host.Logs.FindAll(l => l == "MasterAudio: play CarBackSound").Count);
		body.velocity = Vector3.zero;
		Host.Run(2f);
		Assert.Equal(2, Host.Logs.FindAll(l => l == "MasterAudio: play CarBackSound").Count);
		Assert.True(driver.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"));

		// Dragging turns the camera; the pitch stops at 89; ResetCamera puts it back.
		float yaw = cam.angle.y;
		Host.Axis("TX", 1); Host.Axis("TY", -1000);
		Host.Run(3f);
		Assert.Equal(89f, cam.transform.eulerAngles.x, 0);
		Assert.Equal(89f, cam.angle.x);
		Assert.Equal(291f, cam.angle.y - yaw, 0);
		NotificationCenter.DefaultCenter.PostNotification(cam, "ResetCamera");
		Host.Axis("TX", 0); Host.Axis("TY", 0);
		Host.Frame(0f);
		Assert.Equal(30f, cam.transform.eulerAngles.x, 1);
	}
}
