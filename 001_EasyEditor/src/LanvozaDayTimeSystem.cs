/*
 * Keeps a 24-hour clock in nowTime and lights the scene from it. The sun has soft shadows only
 * between 6 and 18 and is pitched by the hour. Sun, ambient and skybox tint colors come from the
 * inspector fields in EditorMode, or from the curves of profile datas[index] in NormalMode.
 * SettingNowValue records the inspector values as keys at nowTime. Other scripts reach the
 * instance through GetSington.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LanvozaDayTimeSystem : MonoBehaviour
{
	//每帧刷新时间
	public float changeSpeed = 1f;

	public float nowTime = 0;


	public bool isEditorMode;
	public Light sun;
	public Color sunColor;
	public Color skyBoxColor;
	public Color skyColor;
	public float shadowStrength;

	public int index;
	public List<DayTimeData> datas = new List<DayTimeData>();
	public DayTimeData nowData;

	public Vector3 nowLightAngle;

	static LanvozaDayTimeSystem sington;

	void Awake ()
	{
		sington = this;
	}

	void Update ()
	{
		// Only the edit-mode preview runs every frame. NormalMode runs only through AddTime.
		if (isEditorMode) {
			EditorMode ();
		}
	}

	public void AddTime ()
	{
		// Adds one hour plus one frame's changeSpeed step, then applies the profile.
		nowTime += 1;
		NormalMode ();
	}

	void EditorMode ()
	{
		// Values past 24 wrap to 0, and values below 0 wrap to 24.
		if (nowTime > 24) {
			nowTime = 0;
		}
		if (nowTime < 0) {
			nowTime = 24;
		}
		if (nowTime > 6 && nowTime < 18) {
			sun.shadows = LightShadows.Soft;
			sun.shadowStrength = shadowStrength;
			sun.intensity = 1;
		} else {
			sun.shadows = LightShadows.None;
			sun.intensity = 0;
		}
		sun.color = sunColor;
		// 0.0417 spreads 24 hours over the 0 to 1 factor. At hour 12 the factor is 0.5004 and x is
		// about 90.1. At hour 6 the factor is 0.2502 and x is about 0.07.
		nowLightAngle.x = Mathf.Lerp (-90, 270, nowTime * 0.0417f);
		sun.transform.eulerAngles = nowLightAngle;
		sun.color = sunColor;
		RenderSettings.ambientSkyColor = skyColor;
		RenderSettings.skybox.SetColor ("_Tint", skyBoxColor);
	}

	public void SettingNowValue ()
	{
		// AnimationCurve.AddKey adds nothing when a key already exists at that time, so recording
		// the same hour again keeps the earlier key until ClearNowCurveData.
		datas [index].lightColorCurve.AddColor (sunColor, nowTime);
		datas [index].skyColorCurve.AddColor (skyColor, nowTime);
		datas [index].skyBoxColorCurve.AddColor (skyBoxColor, nowTime);

		Keyframe key;
		key = new Keyframe ();
		key.tangentMode = 21;
		key.value = shadowStrength;
		key.time = nowTime;
		datas [index].shadowCurve.AddKey (key);
	}

	public void ClearNowCurveData ()
	{
		datas [index].lightColorCurve.Clear ();
		datas [index].skyColorCurve.Clear ();
		datas [index].skyBoxColorCurve.Clear ();
		datas [index].shadowCurve = new AnimationCurve ();
	}

	void NormalMode ()
	{
		nowTime += changeSpeed * Time.deltaTime;
		
		if (nowTime > 24) {
			nowTime = 0;
		}
		if (nowTime < 0) {
			nowTime = 24;
		}
		if (nowTime > 6 && nowTime < 18) {
			sun.shadows = LightShadows.Soft;
			sun.shadowStrength = datas [index].shadowCurve.Evaluate (nowTime);
			sun.intensity = 1;
		} else {
			sun.shadows = LightShadows.None;
			sun.intensity = 0;
		}
		sun.color = sunColor;
		nowLightAngle.x = Mathf.Lerp (-90, 270, nowTime * 0.0417f);
		sun.transform.eulerAngles = nowLightAngle;
		sun.color = datas [index].lightColorCurve.GetColor (nowTime);
		RenderSettings.ambientSkyColor = datas [index].skyColorCurve.GetColor (nowTime);
		RenderSettings.skybox.SetColor ("_Tint", datas [index].skyBoxColorCurve.GetColor (nowTime));
	}

	public void AddNewData ()
	{
		DayTimeData newData = new DayTimeData ();
		newData.name = "NewData" + datas.Count;
		datas.Add (newData);
	}

	/// <summary>
	/// In edit mode Awake may not have run, so the instance is searched for on each call. In play
	/// mode this returns what Awake stored, which is null before Awake runs.
	/// </summary>
	public static LanvozaDayTimeSystem GetSington ()
	{
		
		if (!Application.isPlaying) {
			sington = FindObjectOfType<LanvozaDayTimeSystem> ();
			return sington;
		}
		return sington;
	}
}
[System.Serializable]
public class DayTimeData//每一天的数据
{
	public string name;
	//属性
	public ColorCurveData skyColorCurve = new ColorCurveData ();
	public ColorCurveData skyBoxColorCurve = new ColorCurveData ();
	public ColorCurveData lightColorCurve = new ColorCurveData ();
	public AnimationCurve shadowCurve = new AnimationCurve ();
}


[System.Serializable]
public class ColorCurveData
{
	public AnimationCurve R = new AnimationCurve ();
	public AnimationCurve G = new AnimationCurve ();
	public AnimationCurve B = new AnimationCurve ();

	public void Clear ()
	{
		R = new AnimationCurve ();
		B = new AnimationCurve ();
		G = new AnimationCurve ();
	}

	/// <summary>
	/// Writes one key per channel at the same time. Alpha is not stored, and GetColor returns alpha
	/// 1.
	/// </summary>
	public void AddColor (Color inputColor, float time)
	{
		Keyframe key;
		key = new Keyframe ();
		key.tangentMode = 21;

		key.value = inputColor.r;
		key.time = time;
		R.AddKey (key);

		key.value = inputColor.g;
		key.time = time;
		G.AddKey (key);

		key.value = inputColor.b;
		key.time = time;
		B.AddKey (key);
	}

	public Color GetColor (float time)
	{
		return new Color (R.Evaluate (time), G.Evaluate (time), B.Evaluate (time));
	}
}
