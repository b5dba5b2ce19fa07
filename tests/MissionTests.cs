using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
	/// <summary>Hears the level's notifications.</summary>
	class Ear : MonoBehaviour
	{
		public List<string> heard = new List<string>();
		void ParkComplete() { heard.Add("ParkComplete"); }
		void MissionComplete() { heard.Add("MissionComplete"); }
		void BusPeopleGoInOver() { heard.Add("BusPeopleGoInOver"); }
	}

	static T Make<T>(string name, Transform parent = null, float x = 0, float z = 0) where T : Component
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, 0, z);
		return go.AddComponent<T>();
	}

	static GameObject Child(string name, Transform parent, float x = 0, float z = 0) { return Make<Transform>(name, parent, x, z).gameObject; }

	static T Trigger<T>(string name, Transform parent, float x = 0, float z = 0) where T : Component
	{
		var c = Make<T>(name, parent, x, z);
		c.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return c;
	}

	static Ear ear;
	static Collider parkCube;

	/// <summary>The level as the scene holds it: the bus, the follow camera, the HUD and the rule
	/// (its Start is the level session's; here it only holds them).</summary>
	static CarParkGameRule Level()
	{
		var car = Make<RCCCarControllerV2>("Bus");
		car.tag = "Player";
		var views = car.gameObject.AddComponent<BusObjects>();
		views.outsideBusObject = Child("Outside", car.transform);
		views.insideBusObject = Child("Inside", car.transform);
		parkCube = Child("ParkCube", car.transform).AddComponent<BoxCollider>();
		Child("Connect", car.transform, 0, -3);
		var bus = car.gameObject.AddComponent<PartyBus>();
		bus.body = new Material((Shader)null);
		bus.wheel = new Material((Shader)null);
		var rule = Make<CarParkGameRule>("GameRule");
		rule.enabled = false;
		rule.userCar = car;
		rule.overrideLanvozaCamera = views;
		rule.cameraList = new[] { "Camera1", "Camera2" };
		rule.followCamera = Make<SmoothFollow>("Camera");
		rule.followCamera.target = car.transform;
		foreach (var n in new[] { "Camera1", "Camera2", "Camera3", "CarBack" })
			rule.followCamera.followDatas.Add(new SmoothFollowData { name = n });
		rule.uiCtrl = Make<CarParkUICtrl>("HUD");
		rule.uiCtrl.enabled = false;
		rule.uiCtrl.cashAnimText = Make<Text>("Cash");
		rule.uiCtrl.cashAnim = Make<GetRewardAnim>("CashAnim");
		ear = Make<Ear>("Ear");
		foreach (var n in new[] { "ParkComplete", "MissionComplete", "BusPeopleGoInOver" })
			NotificationCenter.DefaultCenter.AddObserver(ear, n);
		return rule;
	}

	static UITween Tween(string name)
	{
		var t = Make<UITween>(name + "Panel");
		t.tweenType = UITween.UITweenType.uiScale;
		t.tweenName = name;
		t.showTargetScale = Vector3.one;
		return t;
	}

	static ParkArea Area(string name, Transform parent, float x = 0, float z = 0)
	{
		var area = Make<ParkArea>(name, parent, x, z);
		area.center = Trigger<ParkTriger>("Center", area.transform);
		return area;
	}

	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

	static void Click()
	{
		Host.Key(KeyCode.Mouse0, true);
		Host.Frame();
		Host.Key(KeyCode.Mouse0, false);
	}

	static MissionHandle Handle(params MissionNode[] nodes)
	{
		var handle = Make<MissionHandle>("Missions");
		handle.nodesSave = new List<MissionNodeData>();
		foreach (var n in nodes) n.transform.SetParent(handle.transform, true);
		return handle;
	}

	[Fact]
	public void J26_MissionChain()
	{
		Host.Reset();
		var prefabs = new Dictionary<string, MissionNode>();
		GameObject spark = null;
		Host.Build(() =>
		{
			spark = new GameObject("Spark");
			Host.Prefab("Spark", spark);
			var start = Make<SetCarPositionNode>("Start");
			start.view = Child("View", start.transform);
			var tip = Make<TipNode>("Tip");
			tip.tip = Child("TipPanel", tip.transform);
			// The reward comes first on the checkpoint, so it sees the node still running.
			var reward = Trigger<GuideNodeReward>("Guide", null);
			reward.eatEffect = spark;
			var guide = reward.gameObject.AddComponent<GuidePointNode>();
			guide.view = Child("View", guide.transform);
			var park = Make<ParkCarNode>("Park");
			park.parckAre = Area("Area", park.transform);
			park.parckAre.info = Make<ParkInfo>("Info", park.parckAre.transform);
			park.parckAre.info.bar = Make<Image>("Bar", park.parckAre.info.transform);
			park.endPosition = Child("End", park.transform, 2, 2);
			park.endPosition.transform.eulerAngles = new Vector3(0, 90, 0);
			foreach (MissionNode n in new MissionNode[] { start, tip, guide, park, Make<DoorNode>("Door"), Make<SuccessNode>("Win") })
			{
				n.nodeName = n.name;
				prefabs[n.name] = n;
				Host.Prefab("Mission/" + n.name, n.gameObject);
			}
		});
		MissionHandle handle = null;
		MissionArrow arrow = null;
		UITween door = null;
		Host.Scene("Level", () =>
		{
			var rule = Level();
			arrow = Make<MissionArrow>("Arrow");
			arrow.target = rule.userCar.transform;
			door = Tween("Door");
			handle = Make<MissionHandle>("Missions");
			handle.loadPath = "Mission/";
			handle.nodesSave = new List<MissionNodeData>();
			// The designer lays the nodes out in order and saves them with the Inspector command.
			var poses = new Dictionary<string, Vector3> { { "Start", new Vector3(0, 0, 10) }, { "Tip", Vector3.zero }, { "Guide", new Vector3(30, 0, 10) },
				{ "Park", new Vector3(30, 0, 60) }, { "Door", Vector3.zero }, { "Win", Vector3.zero } };
			foreach (var pose in poses)
			{
				var n = Object.Instantiate(prefabs[pose.Key], handle.transform);
				n.transform.position = pose.Value;
				if (pose.Key == "Tip" || pose.Key == "Guide") n.type = MissionNode.MissionNodeType.Parallel;
			}
			Host.ContextMenu(handle, "保存节点");
			handle.transform.GetChild(0).position = new Vector3(5, 5, 5);
		});
		Application.LoadLevel("Level");
		Host.Frame();

		// Start loads the saved nodes in place of the old children and chains them in child order.
		var nodes = handle.nodes;
		Assert.Equal(6, nodes.Length);
		Assert.All(nodes, n => Assert.True(n != null && n.transform.parent == handle.transform));
		Near(new Vector3(0, 0, 10), nodes[0].transform.position);
		Assert.Equal(MissionNode.MissionNodeType.Parallel, nodes[2].type);
		Assert.Equal(new[] { nodes[1], nodes[2] }, nodes[0].nextNodes);
		Assert.Equal(new[] { nodes[3] }, nodes[1].nextNodes);
		Assert.Equal(new[] { nodes[3] }, nodes[2].nextNodes);
		Assert.Equal(new[] { nodes[4] }, nodes[3].nextNodes);
		var car = CarParkGameRule.single.userCar;
		var guide = (GuidePointNode)nodes[2];
		var guideBox = guide.GetComponent<Collider>();
		Host.TriggerEnter(parkCube, guideBox);
		Host.Run(0.2f);

		// The car is put on the start node; the tip and the checkpoint run, the arrow points there.
		Near(new Vector3(0, 0, 10), car.transform.position);
		Assert.Equal("Guide--Running...", guide.name);
		Assert.True(guide.view.activeSelf);
		Assert.Same(guide, handle.nowTarget);
		Assert.Equal(Vector3.one, arrow.transform.localScale);
		Assert.True(Vector3.Angle(new Vector3(arrow.transform.forward.x, 0, arrow.transform.forward.z), Vector3.right) < 1);

		// After a second the tip shows and pauses; a click ends it once it has been up a second.
		var tip = ((TipNode)nodes[1]).tip;
		Host.Run(1f);
		Assert.True(tip.activeSelf);
		Assert.Null(tip.transform.parent);
		Assert.Equal(0, Time.timeScale);
		Click();
		Assert.True(tip.activeSelf);
		Host.Run(1f);
		Click();
		Assert.False(tip.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// The car reaches the checkpoint (the entry before it ran gave nothing): a spark, the
		// reward, and the park node is next.
		int money = Main.Sington().GetUserData().money;
		Host.TriggerEnter(parkCube, guideBox);
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Spark(Clone)");
		int reward = int.Parse(CarParkGameRule.single.uiCtrl.cashAnimText.text);
		Assert.InRange(reward, 100, 200);
		Assert.False(guide.view.activeSelf);
		var park = (ParkCarNode)nodes[3];
		Assert.True(park.parckAre.gameObject.activeSelf);
		Assert.Same(park, handle.nowTarget);
		Host.Run(1.1f);
		Assert.Equal(money + reward, Main.Sington().GetUserData().money);

		// Parking: the car is taken over and glides onto the end mark while the bar fills.
		Host.TriggerEnter(parkCube, park.parckAre.center.GetComponent<Collider>());
		Host.Run(1f);
		Assert.False(car.canControl);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.InRange(park.parckAre.info.bar.fillAmount, 0.4f, 0.6f);
		Assert.Empty(ear.heard);
		Host.Run(1.1f);
		Near(new Vector3(32, 0, 62), car.transform.position);
		Assert.Equal(90, car.transform.eulerAngles.y, 2);
		Assert.True(car.canControl);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(park.parckAre.gameObject.activeSelf);

		// The door opens and the last node wins the level.
		Assert.True(door.isShow);
		Assert.Equal(new[] { "ParkComplete", "MissionComplete" }, ear.heard);
		Assert.Same(nodes[5], handle.nowTarget);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error") || l.StartsWith("Exception"));
	}

	[Fact]
	public void TaskAfterParallelNodesStartsOnceAndArrowHidesNear()
	{
		Host.Reset();
		MissionHandle handle = null;
		MissionArrow arrow = null;
		Host.Scene("Level", () =>
		{
			var rule = Level();
			var first = Make<NoUseNode>("T0");
			var p1 = Make<NoUseNode>("P1");
			var p2 = Make<GuidePointNode>("P2", null, 5);
			p2.view = Child("View", p2.transform);
			p1.type = p2.type = MissionNode.MissionNodeType.Parallel;
			handle = Handle(first, p1, p2, Make<SuccessNode>("T3"));
			arrow = Make<MissionArrow>("Arrow");
			arrow.target = rule.userCar.transform;
		});
		Application.LoadLevel("Level");
		Host.Frame();
		// P1 passes straight on and starts T3; P2, started after it, is the arrow's target but too
		// near to show.
		Assert.Equal(new[] { "MissionComplete" }, ear.heard);
		Assert.True(handle.nodes[2].isActive);
		Assert.Same(handle.nodes[2], handle.nowTarget);
		Host.Frame();
		Assert.Equal(Vector3.zero, arrow.transform.localScale);
		// Finishing P2 does not start T3 again; the arrow turns to T3, still running.
		handle.nodes[2].MissionComplete();
		Assert.Single(ear.heard);
		Assert.Same(handle.nodes[3], handle.nowTarget);
		Assert.False(handle.nodes[2].GetComponent<GuidePointNode>().view.activeSelf);
	}

	[Fact]
	public void J27_PassengersAndBodies()
	{
		Host.Reset();
		List<DancePeople> people = new List<DancePeople>();
		BusParkMission stop = null;
		ParkArea stopArea = null, getArea = null, dropArea = null;
		Trailer body = null;
		UITween busDoor = null;
		VehicleController jeep = null;
		BoxCollider rideZone = null;
		Host.Scene("Level", () =>
		{
			var rule = Level();
			var boarding = parkCube.gameObject.AddComponent<BusRoadInfo>();
			boarding.list = new[] { Child("Door", rule.userCar.transform, 1, 0).transform };
			busDoor = Tween("OpenBusDoor");
			// A bus stop: its park area and six passengers waiting beside it.
			var busStop = Child("BusStop", null, 20);
			busStop.tag = "MissionPoint";
			stopArea = Area("Area", busStop.transform);
			stop = stopArea.gameObject.AddComponent<BusParkMission>();
			for (int i = 0; i < 6; i++) people.Add(Make<DancePeople>("People" + i, busStop.transform, i, 5));
			stop.list = new List<DancePeople>(people);
			// A trailer body in the yard, and the chain that fetches it and drops it off.
			var yard = Child("Yard", null, -20);
			body = Make<Trailer>("Body", yard.transform);
			body.gameObject.AddComponent<Rigidbody>();
			body.gameObject.AddComponent<CharacterJoint>();
			body.center = Child("Center", body.transform, 0, 1).transform;
			body.pos = new Vector3(0, 0, 4);
			body.leftBackLight = Child("LeftLight", body.transform);
			var get = Make<GetBodyNode>("Get");
			get.parkAre = getArea = Area("GetArea", get.transform);
			getArea.gameObject.AddComponent<ConnectBodyToTruck>().body = body.gameObject;
			get.endPosition1 = Child("End1", get.transform, 0, 3);
			get.endPosition2 = Child("End2", get.transform, 0, 4);
			var drop = Make<UnlockBodyNode>("Drop", null, 50);
			drop.parckAre = dropArea = Area("DropArea", drop.transform);
			drop.endPosition = Child("End", drop.transform);
			Handle(get, drop, Make<SuccessNode>("Win"));
			// A jeep the driver can get into.
			jeep = Make<VehicleController>("Jeep", null, 0, 100);
			var rider = Make<RideTriger>("Rider");
			rider.car = jeep.gameObject;
			rideZone = rider.gameObject.AddComponent<BoxCollider>();
			rideZone.isTrigger = true;
		});
		Application.LoadLevel("Level");
		Host.Frame();

		// Three or four of the waiting passengers leave before the bus comes.
		people.RemoveAll(p => p == null);
		Assert.InRange(people.Count, 2, 3);
		Assert.Equal(people, stop.list);
		Assert.False(body.leftBackLight.activeSelf);
		Assert.True(body.GetComponent<Rigidbody>().isKinematic);
		Host.Run(0.6f);
		Assert.Null(body.transform.parent);
		Near(new Vector3(-20, 0, 4), body.transform.position);

		// The bus stops at the stop, but leaving the centre starts the count again.
		var car = CarParkGameRule.single.userCar;
		car.transform.position = new Vector3(20, 0, 0);
		var stopCenter = stopArea.center.GetComponent<Collider>();
		Host.TriggerEnter(parkCube, stopCenter);
		Host.Run(1.5f);
		Host.TriggerExit(parkCube, stopCenter);
		Host.Frame();
		Host.TriggerEnter(parkCube, stopCenter);
		Host.Run(1.5f);
		Assert.Empty(ear.heard);
		Host.Run(0.6f);
		// Parked: the door opens and the passengers walk to it one by one and get in.
		Assert.Equal(new[] { "ParkComplete" }, ear.heard);
		Assert.True(busDoor.isShow);
		Assert.Equal(Vector3.zero, stopArea.transform.localScale);
		Assert.True(people[0].transform.position.z < 5);
		Assert.Equal(5, people[1].transform.position.z);
		Host.Run(2f * people.Count + 1);
		Assert.All(people, p => Assert.False(p.gameObject.activeSelf));
		Assert.Null(GameObject.Find("BusStop"));
		Assert.Equal(new[] { "ParkComplete", "BusPeopleGoInOver" }, ear.heard);

		// The truck parks at the yard: the body is hooked to its "Connect" point and hangs free.
		Host.TriggerEnter(parkCube, getArea.center.GetComponent<Collider>());
		Host.Run(2.1f);
		var joint = body.GetComponent<CharacterJoint>();
		Assert.Same(car.GetComponent<Rigidbody>(), joint.connectedBody);
		Assert.Same(body.gameObject, car.GetComponent<PartyBus>().nowConnetBody);
		Near(new Vector3(0, 0, 1), body.transform.position);
		Assert.False(body.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("Camera3", CarParkGameRule.single.cameraList[0]);
		Assert.Equal("Camera3", CarParkGameRule.single.followCamera.nowFollowData.name);
		Assert.True(car.canControl);
		Assert.True(dropArea.gameObject.activeSelf);

		// At the drop-off the body is let go and stays; the rear camera shows and the level is won.
		Host.TriggerEnter(parkCube, dropArea.center.GetComponent<Collider>());
		Host.Run(2.1f);
		Assert.Null(joint.connectedBody);
		Assert.True(body.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("CarBack", CarParkGameRule.single.followCamera.nowFollowData.name);
		Assert.Equal(new[] { "ParkComplete", "BusPeopleGoInOver", "ParkComplete", "ParkComplete", "MissionComplete" }, ear.heard);

		// At the jeep, V gets in after the fade, and it drives; C gets out and it stops.
		Host.TriggerEnter(rideZone, Make<Rigidbody>("Driver").gameObject.AddComponent<BoxCollider>());
		Host.Key(KeyCode.V, true);
		Host.Frame();
		Host.Key(KeyCode.V, false);
		Host.Run(1.2f);
		Assert.True(jeep.isCanUse);
		Host.Axis("Vertical", 1);
		Host.Run(1f);
		Assert.InRange(jeep.transform.position.z, 109, 111);
		Host.Key(KeyCode.C, true);
		Host.Frame();
		Host.Key(KeyCode.C, false);
		Host.Run(1.1f);
		float z = jeep.transform.position.z;
		Host.Run(1f);
		Assert.False(jeep.isCanUse);
		Assert.Equal(z, jeep.transform.position.z);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error") || l.StartsWith("Exception"));
	}
}
