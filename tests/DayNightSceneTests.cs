/*
 * Drives the day-time system, its day and night switching and a set of scene helper components
 * through the test host, then checks light, render settings, materials, logs and hierarchy. Each
 * test resets the host and builds objects inside Host.Build or a Host.Scene builder. It then moves
 * time with Host.Frame, AddTime or Host.Run and asserts on the state left by the last step. Locals
 * are declared before the builder lambdas and filled inside them so the assertions can reach the
 * created objects. Later phases start from the state earlier ones leave, so reordering steps
 * changes what each assertion sees.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DayNightSceneTests
{
	/// <summary>
	/// The 0.01 tolerance covers float rounding in interpolated values; a lerp from black to white
	/// at t 0.5 gives about 0.5 per channel.
	/// </summary>
	static bool Near(float a, float b) { return Mathf.Abs(a - b) < 0.01f; }

	[Fact]
	public void J37_DayAndNight()
	{
		Host.Reset();
		LanvozaDayTimeSystem sys = null;
		GameObject day = null, night = null;
		// The material has a null shader and sits on no renderer, so any change to its _LightValue
		// can only come through the handle's buildMaterials list.
		var mat = new Material((Shader)null);
		Host.Build(() =>
		{
			var sun = new GameObject("Sun").AddComponent<Light>();
			sys = new GameObject("DayTime").AddComponent<LanvozaDayTimeSystem>();
			// With isEditorMode on and no recorded data, the first frame's sun colour, ambient sky
			// colour, skybox tint and shadow strength equal these field values exactly.
			sys.isEditorMode = true;
			sys.nowTime = 12;
			sys.sun = sun;
			sys.sunColor = Color.yellow;
			sys.skyColor = Color.blue;
			sys.skyBoxColor = Color.red;
			sys.shadowStrength = 0.7f;
			day = new GameObject("Day"); night = new GameObject("Night");
			var item = new GameObject("Item").AddComponent<DayNightItem>();
			item.dayItem = new[] { day }; item.nightItem = new[] { night };
			new GameObject("Build").AddComponent<BuildLightmapDayTimeHandle>().buildMaterials = new[] { mat };
		});
		Host.Frame();
		// Noon: the sun shines straight down with soft shadows.
		Assert.Equal(LightShadows.Soft, sys.sun.shadows);
		Assert.Equal(0.7f, sys.sun.shadowStrength);
		Assert.Equal(1f, sys.sun.intensity);
		// A unit forward with y below -0.99 lies within about 8 degrees of straight down.
		Assert.True(sys.sun.transform.forward.y < -0.99f);
		Assert.Equal(Color.yellow, sys.sun.color);
		Assert.Equal(Color.blue, RenderSettings.ambientSkyColor);
		Assert.Equal(Color.red, RenderSettings.skybox.GetColor("_Tint"));
		Assert.True(day.activeSelf);
		Assert.False(night.activeSelf);
		// _LightValue reads 0 by day and 1 at night, as the checks at 18 and 9.5 show.
		Assert.Equal(0f, mat.GetFloat("_LightValue"));

		// 18:00 is night: no sun, night items, the lightmap value switched to 1.
		sys.nowTime = 18;
		Host.Frame();
		Assert.Equal(LightShadows.None, sys.sun.shadows);
		Assert.Equal(0f, sys.sun.intensity);
		Assert.False(day.activeSelf);
		Assert.True(night.activeSelf);
		Assert.Equal(1f, mat.GetFloat("_LightValue"));

		// Morning at 6.5: the sun is just over the horizon; day items stay off until after 9.
		sys.nowTime = 6.5f;
		Host.Frame();
		Assert.Equal(1f, sys.sun.intensity);
		// A y between -0.2 and 0 means the sun points at most about 11.5 degrees below the
		// horizontal.
		Assert.InRange(sys.sun.transform.forward.y, -0.2f, 0f);
		// Night items are still on while intensity is already 1, so the light and the items switch
		// at different hours.
		Assert.True(night.activeSelf);
		sys.nowTime = 9.5f;
		Host.Frame();
		Assert.True(day.activeSelf);
		Assert.Equal(0f, mat.GetFloat("_LightValue"));
	}

	[Fact]
	public void DayData_RecordedHoursPlayBackThroughAddTime()
	{
		Host.Reset();
		LanvozaDayTimeSystem sys = null;
		Host.Build(() =>
		{
			sys = new GameObject("DayTime").AddComponent<LanvozaDayTimeSystem>();
			sys.sun = new GameObject("Sun").AddComponent<Light>();
		});
		// The static accessor returns the instance just built, so code that reaches the system
		// through GetSington sees this one.
		Assert.Same(sys, LanvozaDayTimeSystem.GetSington());
		sys.AddNewData();
		// The new entry is named NewData followed by its index, which is 0 here because there was
		// no data before.
		Assert.Equal("NewData0", sys.datas[0].name);
		// The designer records a first try at 8 on the new data and clears it, then sets the
		// colours at 8 and 16 and records them.
		sys.nowTime = 8; sys.sunColor = Color.red; sys.SettingNowValue(); sys.ClearNowCurveData();
		// The grey midpoint asserted below fits only black at 8 and white at 16. That shows the
		// earlier red key at 8 is gone after ClearNowCurveData.
		sys.nowTime = 8; sys.sunColor = Color.black; sys.skyColor = Color.black; sys.skyBoxColor = Color.black; sys.shadowStrength = 0.2f;
		sys.SettingNowValue();
		// At 12, halfway between the keys, each curve lands on its mean: colour channels 0.5 and
		// shadow strength (0.2 + 1) / 2 = 0.6.
		sys.nowTime = 16; sys.sunColor = Color.white; sys.skyColor = Color.white; sys.skyBoxColor = Color.white; sys.shadowStrength = 1f;
		sys.SettingNowValue();

		// Playing back from 11: one hour on is 12, halfway between the keys.
		sys.nowTime = 11;
		// The zero-length frame runs an update without moving nowTime, so AddTime starts from
		// exactly 11.
		Host.Frame(0f);
		// The asserts follow AddTime with no frame between, so AddTime itself applies the curves
		// to the sun and the render settings.
		sys.AddTime();
		Assert.Equal(12f, sys.nowTime);
		// Both keys have alpha 1, so the interpolated alpha is exactly 1.
		Assert.True(Near(sys.sun.color.r, 0.5f) && Near(sys.sun.color.g, 0.5f) && sys.sun.color.a == 1f);
		Assert.True(Near(RenderSettings.ambientSkyColor.b, 0.5f));
		Assert.True(Near(sys.sun.shadowStrength, 0.6f));
		Assert.Equal(LightShadows.Soft, sys.sun.shadows);

		// Past 24 the clock starts again at 0, a night hour.
		sys.nowTime = 23.5f;
		sys.AddTime();
		// 23.5 plus one hour is 24.5, yet the clock reads 0 and not 0.5, so the wrap resets it to
		// 0 rather than subtracting 24.
		Assert.Equal(0f, sys.nowTime);
		Assert.Equal(0f, sys.sun.intensity);
	}

	/// <summary>
	/// if (parent) uses Unity's bool conversion, so a null or destroyed parent leaves the object at
	/// the root. SetParent with false makes local values set afterwards relative to the parent.
	/// </summary>
	static GameObject Go(string name, Transform parent = null, params System.Type[] types)
	{
		var g = new GameObject(name, types);
		if (parent) g.transform.SetParent(parent, false);
		return g;
	}

	[Fact]
	public void J38_SceneHelpers()
	{
		Host.Reset();
		// hasPreload is static, so it is cleared here to keep an earlier test's value out of this
		// run.
		PrefabItemPreload.hasPreload = false;
		Main.Sington().GetUserData().nowScene = "map2";
		GameObject rock = null, trashRoot = null, snowA = null, snowB = null, spot = null, car = null;
		Material paint = null; ModNumbers mod = null; DemoScript1 demo = null; Snow snow = null;
		PrefabItemPreload preload = null; Transform mover = null; CreateDisplayCar display = null; Dontde keep = null;
		int over = 0;
		Host.Scene("Garage", () =>
		{
			rock = Go("Rock"); Host.Prefab("Rock", rock);
			var skin = Go("Tree").AddComponent<ItemSkin>();
			// Entry 0 of the skin list is empty and entry 1 holds the rock. With nowScene map2 the
			// placeholder becomes a rock clone, so entry 1 is the one picked.
			skin.skinList = new[] { new ItemSkinMember { skinList = new GameObject[0] }, new ItemSkinMember { skinList = new[] { rock } } };
			Host.Prefab("Skin/Tree", skin.gameObject);
			preload = Go("Preload").AddComponent<PrefabItemPreload>();
			preload.prefabItemList = new List<GameObject> { rock, null, rock };
			preload.destroyObjectWhenFinish = true;
			var parent = Go("Scenery");
			spot = Go("Spot", parent.transform); spot.transform.position = new Vector3(3, 0, 0); spot.transform.localScale = Vector3.one * 2;
			spot.AddComponent<ItemSkin>();
			Go("Old", parent.transform).AddComponent<Replace>().replaceObj = rock;
			trashRoot = Go("Trash", Go("Factory1").transform);
			for (int i = 0; i < 3; i++) Go("T" + i, trashRoot.transform).SetActive(false);
			paint = Go("Pai", null, typeof(MeshRenderer), typeof(Pai)).GetComponent<Renderer>().material;
			// The 1 s delay here and on the Town batch is covered by the 0.78 + 0.3 = 1.08 s of
			// running later.
			Go("Smoke").AddComponent<DelayDistroy>().dalaySecond = 1;
			keep = Go("Keep").AddComponent<Dontde>();
			Go("Tree"); Go("Tree");
			var batch = Go("Town").AddComponent<BatchScene>(); batch.delayTime = 1;
			Go("House", batch.transform, typeof(MeshRenderer));
			// 12/18 shares the factor 6, so the reduced result asserted is 2/3.
			mod = Go("Mod").AddComponent<ModNumbers>(); mod.numerator = 12; mod.denominator = 18;
			demo = Go("Demo").AddComponent<DemoScript1>(); demo.targetTypeName = "Renderer";
			// The two MeshRenderer children under Demo match the Renderer type name. Demo itself
			// has none, so the list holds 2.
			Go("R", demo.transform, typeof(MeshRenderer)); Go("R2", demo.transform, typeof(MeshRenderer));
			snow = Go("Snow").AddComponent<Snow>();
			snow.Blizzard = snowA = Go("Blizzard"); snow.FastSnow = snowB = Go("Fast"); snow.FluffySnow = Go("Fluffy");
			var spline = Go("Spline").AddComponent<FluffyUnderware.Curvy.CurvySplineBase>();
			spline.transform.position = new Vector3(0, 1, 0);
			// Points at local (0,0,0), (0,0,5) and (5,0,5) under a spline at y 1 put the end at
			// world (5,1,5), which is asserted later.
			Go("P0", spline.transform); Go("P1", spline.transform).transform.localPosition = new Vector3(0, 0, 5); Go("P2", spline.transform).transform.localPosition = new Vector3(5, 0, 5);
			var fly = Go("Bird").AddComponent<FlyFollowSpline>();
			// The path is 5 + 5 = 10 units long. After 1.08 s of running, the bird sits at the
			// last point and overEvents has fired once.
			fly.Spline = spline; fly.Speed = -10; fly.overEvents.AddListener(() => over++);
			mover = fly.transform;
			car = Go("Car", null, typeof(Rigidbody)); display = car.AddComponent<CreateDisplayCar>();
			Go("Door", Go("Body", car.transform).transform, typeof(BoxCollider));
		});
		Host.Scene("Next", () => { });
		Application.LoadLevel("Garage");
		Host.Frame();
		// The garage skins its placeholder with the chosen map's theme 1; Replace swapped its object; the fraction is reduced.
		Assert.Null(GameObject.Find("Spot"));
		// Spot is gone and both children of Scenery are rock clones; the one at index 1 carries
		// Spot's position and scale.
		var placed = GameObject.Find("Scenery").transform.GetChild(1);
		Assert.Equal("Rock(Clone)", placed.name);
		Assert.Equal(new Vector3(3, 0, 0), placed.position);
		Assert.Equal(Vector3.one * 2, placed.localScale);
		Assert.Equal("Rock(Clone)", GameObject.Find("Scenery").transform.GetChild(0).name);
		Assert.Contains("xdcfds", Host.Logs);
		Assert.Equal(2, mod.resultNumerator); Assert.Equal(3, mod.resultDenominator);
		Assert.Equal(2, demo.list.Count);
		Assert.False(snowA.activeSelf || snowB.activeSelf);
		Host.ClickGUI("FastSnow");
		Host.Frame();
		Assert.True(snowB.activeSelf && !snowA.activeSelf);
		// A factory's trash shows one of its kinds; the id wraps round.
		var trash = trashRoot.AddComponent<TrashRandom>();
		trash.trashTypes = new List<GameObject>();
		Host.ContextMenu(trash, "AddTrashTypes");
		// AddTrashTypes gathered the three children, so id 4 wraps to 4 mod 3 = 1 and child 1
		// shows.
		trash.SetTrashType(4);
		Assert.True(trashRoot.transform.GetChild(1).gameObject.activeSelf);
		Host.ContextMenu(keep, "fgfgd");
		Assert.Null(GameObject.Find("Tree"));
		// The display copy loses the listed parts.
		display.objlist = new List<Transform> { car.transform.Find("Body/Door") };
		Host.ContextMenu(display, "GetObjectPath");
		Assert.Equal(new[] { "Body/Door" }, display.deletedObjectPaths);
		display.components.Add("Rigidbody");
		display.childComponents.Add("Nope");
		Host.ContextMenu(display, "CreateDisplayObj");
		Assert.Null(car.GetComponent<Rigidbody>());
		Assert.Null(car.transform.Find("Body/Door"));
		// The unknown child component name is logged, and the call still removes the Rigidbody and
		// the door.
		Assert.Contains("Error: get Compoennt Error Nope", Host.Logs);

		Host.Run(0.78f);
		Assert.Equal(0.5f, paint.color.r, 2);
		Host.Run(0.3f);
		// After 1 s: the timed objects are done and the bird reached the spline's end once.
		Assert.Null(GameObject.Find("Smoke"));
		Assert.Equal(1, over);
		Assert.True(Vector3.Distance(new Vector3(5, 1, 5), mover.position) < 0.1f);
		Assert.Equal(1, preload.transform.childCount);
		// Loading Next checks what outlives the level: Keep does, and within 1 s the preload root
		// gains a second, inactive child.
		Application.LoadLevel("Next");
		Host.Run(1f);
		Assert.NotNull(GameObject.Find("Keep"));
		Assert.Equal(2, preload.transform.childCount);
		Assert.False(preload.transform.GetChild(1).gameObject.activeSelf);
		Host.Run(1f);
		// == null uses Unity's overloaded equality, which is true once the object is destroyed,
		// here after destroyObjectWhenFinish.
		Assert.True(preload == null);
	}
}
