using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DayNightSceneTests
{
	static bool Near(float a, float b) { return Mathf.Abs(a - b) < 0.01f; }

	[Fact]
	public void J37_DayAndNight()
	{
		Host.Reset();
		LanvozaDayTimeSystem sys = null;
		GameObject day = null, night = null;
		var mat = new Material((Shader)null);
		Host.Build(() =>
		{
			var sun = new GameObject("Sun").AddComponent<Light>();
			sys = new GameObject("DayTime").AddComponent<LanvozaDayTimeSystem>();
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
		Assert.True(sys.sun.transform.forward.y < -0.99f);
		Assert.Equal(Color.yellow, sys.sun.color);
		Assert.Equal(Color.blue, RenderSettings.ambientSkyColor);
		Assert.Equal(Color.red, RenderSettings.skybox.GetColor("_Tint"));
		Assert.True(day.activeSelf);
		Assert.False(night.activeSelf);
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
		Assert.InRange(sys.sun.transform.forward.y, -0.2f, 0f);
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
		Assert.Same(sys, LanvozaDayTimeSystem.GetSington());
		sys.AddNewData();
		Assert.Equal("NewData0", sys.datas[0].name);
		sys.ClearNowCurveData();
		// The designer sets the colours at 8 and 16 and records them.
		sys.nowTime = 8; sys.sunColor = Color.black; sys.skyColor = Color.black; sys.skyBoxColor = Color.black; sys.shadowStrength = 0.2f;
		sys.SettingNowValue();
		sys.nowTime = 16; sys.sunColor = Color.white; sys.skyColor = Color.white; sys.skyBoxColor = Color.white; sys.shadowStrength = 1f;
		sys.SettingNowValue();

		// Playing back from 11: one hour on is 12, halfway between the keys.
		sys.nowTime = 11;
		Host.Frame(0f);
		sys.AddTime();
		Assert.Equal(12f, sys.nowTime);
		Assert.True(Near(sys.sun.color.r, 0.5f) && Near(sys.sun.color.g, 0.5f) && sys.sun.color.a == 1f);
		Assert.True(Near(RenderSettings.ambientSkyColor.b, 0.5f));
		Assert.True(Near(sys.sun.shadowStrength, 0.6f));
		Assert.Equal(LightShadows.Soft, sys.sun.shadows);

		// Past 24 the clock starts again at 0, a night hour.
		sys.nowTime = 23.5f;
		sys.AddTime();
		Assert.Equal(0f, sys.nowTime);
		Assert.Equal(0f, sys.sun.intensity);
	}
}
