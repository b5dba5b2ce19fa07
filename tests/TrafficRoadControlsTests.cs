using System.Collections.Generic;
using UnityEngine;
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
		Assert.True(Physics.GetIgnoreLayerCollision(8, 10));
		Assert.False(Physics.GetIgnoreLayerCollision(8, 9));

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
}
