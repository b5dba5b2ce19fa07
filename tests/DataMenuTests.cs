using GameDataEditor;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataMenuTests
{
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
}
