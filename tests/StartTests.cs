/*
 * Loads a splash scene whose SplashScreen shows one clone of a hidden logo template per entry. The
 * test follows the fade timing of each logo and checks that the next scene loads. A second run
 * with no logos checks that the load still happens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	/// <summary>
	/// The template stays inactive under the canvas, and only the second entry uses scaling.
	/// </summary>
	static SplashScreen BuildSplash()
	{
		SplashScreen splash = null;
		var canvas = new GameObject("Canvas", typeof(Canvas));
		var template = new GameObject("Logo", typeof(Image));
		template.transform.SetParent(canvas.transform, false);
		template.SetActive(false);
		splash = new GameObject("SplashScreen").AddComponent<SplashScreen>();
		splash.splashImage = template.GetComponent<Image>();
		splash.splashAnims = new[]
		{
			new SplashScreen.SplashImage { splashSprite = new Sprite { name = "a" } },
			new SplashScreen.SplashImage { splashSprite = new Sprite { name = "b" }, useScale = true },
		};
		return splash;
	}

	[Fact]
	public void J01_Splash()
	{
		Host.Reset();
		Host.Scene("Splash", () => BuildSplash());
		Host.Scene("Cover", () => { });
		Application.LoadLevel(0);
		Host.Frame();
		var canvas = GameObject.Find("Canvas").transform;
		// The hidden template plus one clone per entry: the clones are children 1 and 2.
		Assert.Equal(3, canvas.childCount);
		Image first = canvas.GetChild(1).GetComponent<Image>(), second = canvas.GetChild(2).GetComponent<Image>();
		Assert.Equal("a", first.sprite.name);
		Assert.True(first.gameObject.activeSelf);

		Host.Run(0.5f);
		Assert.Equal(Color.white, first.color);
		Assert.Equal(Color.clear, second.color);
		Assert.Equal(Vector3.one, first.transform.localScale);

		// Each logo fades out after its hold, before the next one comes.
		Host.Run(0.75f);
		Assert.InRange(first.color.a, 0.01f, 0.99f);
		Assert.Equal(Color.clear, second.color);
		Host.Run(0.5f);
		Assert.Equal(Color.clear, first.color);
		Assert.InRange(second.color.a, 0.01f, 0.99f);

		Host.Run(0.5f);
		Assert.Equal(Color.white, second.color);
		Assert.True(second.transform.localScale.x > 1f);
		// At 2.25 s the second logo is fully shown and scaled, but the next scene has not loaded
		// yet.
		Assert.Equal(0, Application.loadedLevel);

		Host.Run(0.8f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Cover", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Canvas"));

		// With no logos the sequence ends before the load starts; the scene still comes.
		Host.Reset();
		// The lambda builds the splash as usual, then replaces its entries with an empty array.
		Host.Scene("Splash", () => BuildSplash().splashAnims = new SplashScreen.SplashImage[0]);
		Host.Scene("Cover", () => { });
		Application.LoadLevel(0);
		Host.Run(1.5f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
