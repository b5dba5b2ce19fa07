// The start: does the Unity player's part for the game's scripts. It registers the build settings
// (scene 0, the splash, built as the splash scene holds it; scene 1, "Cover", whose art and scene
// are engine assets and are not written: an empty scene shows the switch), loads scene 0 and runs
// frames until scene 1 is active. Debug.Log lines are printed by the engine stand-in.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main()
	{
		Host.Reset();
		Host.SceneLoaded += name => Console.WriteLine("[player] scene loaded: " + name + " (index " + Application.loadedLevel + ")");
		Host.Scene("Splash", () =>
		{
			var canvas = new GameObject("Canvas", typeof(Canvas));
			var template = new GameObject("Logo", typeof(Image));
			template.transform.SetParent(canvas.transform, false);
			template.SetActive(false);
			var splash = new GameObject("SplashScreen").AddComponent<SplashScreen>();
			splash.splashImage = template.GetComponent<Image>();
			splash.splashAnims = new[]
			{
				new SplashScreen.SplashImage { splashSprite = new Sprite { name = "logo1" } },
				new SplashScreen.SplashImage { splashSprite = new Sprite { name = "logo2" }, useScale = true },
			};
		});
		Host.Scene("Cover", () => { });
		Application.LoadLevel(0);
		for (int frame = 0; frame < 60 * 30; frame++)
		{
			Host.Frame();
			if (Application.loadedLevel == 1)
			{
				Console.WriteLine("[player] splash switched to scene 1 at " + Time.time.ToString("0.00") + " s");
				return 0;
			}
		}
		Console.WriteLine("[player] scene 1 never came");
		return 1;
	}
}
