using UnityEngine;

/// <summary>
/// 场景主题与天气: index (0 to 3) is the map's theme, the child "0".."3" each Map tile keeps and the
/// entry ItemSkin uses; RoadMapCreator picks one of the weather presets for its level.
/// </summary>
public class SceneChanger : MonoBehaviour
{
	// The chosen map (UserData.nowScene) by its place among the "SceneData" keys, map1..map4.
	public static int index
	{
		get { return Main.Sington().GetKeysBySchema("SceneData").IndexOf(Main.Sington().GetUserData().nowScene); }
	}

	public GameObject smallSnow;//小雪
	public GameObject bigSnow;//大雪

	public void SetNormal()
	{
		SetWeather(false, false);
	}

	public void SetSmallSnow()
	{
		SetWeather(true, false);
	}

	public void SetBigSnow()
	{
		SetWeather(false, true);
	}

	void SetWeather(bool small, bool big)
	{
		if (smallSnow)
			smallSnow.SetActive(small);
		if (bigSnow)
			bigSnow.SetActive(big);
	}
}
