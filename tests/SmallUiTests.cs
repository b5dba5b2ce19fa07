/*
 * Builds six small UI and scene components in one Host scene on a 2160x1080 display, then drives
 * frames, time and mouse input through Host and checks what each one shows. The locals are
 * assigned inside the Build lambda so the assertions can reach the components after setup. The
 * order of steps matters: after the first frame the tip holds the time scale at zero, two clicks
 * release it, and only then do the game-time checks on the hint text and light run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallUiTests
{
	[Fact]
	public void J15_SmallUiPieces()
	{
		Host.Reset();
		Host.Display(2160, 1080);
		ScrollableText console = null;
		SpriteAnimation anim = null;
		ChangeText change = null;
		Text fps = null;
		Light light = null;
		// The four frames have distinct names so a later assert can tell which sprite is showing.
		var frames = new List<Sprite> { new Sprite { name = "f0" }, new Sprite { name = "f1" }, new Sprite { name = "f2" }, new Sprite { name = "f3" } };
		Host.Build(() =>
		{
			var text = new GameObject("Console", typeof(Text)).GetComponent<Text>();
			text.rectTransform.sizeDelta = new Vector2(100, 40);
			text.fontSize = 10;
			console = text.gameObject.AddComponent<ScrollableText>();
			console.textCompoment = text;
			console.pageCount = 2;
			anim = new GameObject("Anim", typeof(Image), typeof(SpriteAnimationData)).AddComponent<SpriteAnimation>();
			// Reset runs before the fields are set, so the values assigned below are the ones in
			// effect.
			anim.Reset();
			anim.spriteDatas = anim.GetComponent<SpriteAnimationData>();
			anim.spriteDatas.spriteList = frames;
			anim.loop = 2;
			change = new GameObject("Hint", typeof(Text)).AddComponent<ChangeText>();
			change.strs = new[] { "a", "b", "c" };
			fps = new GameObject("Fps", typeof(Text)).GetComponent<Text>();
			fps.gameObject.AddComponent<ShowTestInfo>().info = fps;
			light = new GameObject("Lamp", typeof(Light), typeof(LightChange)).GetComponent<Light>();
			new GameObject("Screen").AddComponent<SetScreen>();
			new GameObject("Tip").AddComponent<Tip>();
		});
		// The design size takes the screen's 2:1 shape (1536x768); the width flips parity.
		Assert.Equal(1537, Screen.width);
		Assert.Equal(768, Screen.height);
		// Invokes the context-menu method directly, as the editor would, to fill in the length
		// string.
		Host.ContextMenu(anim.spriteDatas, "CaculateAnimationInfo");
		Assert.Equal("0.33 seconds", anim.spriteDatas.animationLength);
		Host.Frame();
		// The tip pauses the game; texts, tweens and animations that ignore the time scale still run.
		Assert.Equal(0f, Time.timeScale);
		// Captured while paused, so the later check proves the hint text changed once game time
		// ran.
		string first = change.GetComponent<Text>().text;
		var lit = light.color;

		// The 20-character line comes back as two 10-character messages, the second indented; the
		// empty and blank lines are dropped, and each message gets a red colour tag.
		console.Append("0123456789ABCDEFGHIJ\n\n  \nxy", Color.red);
		Assert.Equal(new[] { "<color=#FF0000FF>0123456789</color>", "<color=#FF0000FF>    ABCDEFGHIJ</color>", "<color=#FF0000FF>xy</color>" }, console.messages);
		// Three messages at font size 10 give a rect 30 high.
		Assert.Equal(30f, console.textCompoment.rectTransform.rect.height);

		Host.Run(0.2f);
		Assert.Equal("f2", anim.targetGraphic.sprite.name);
		Host.Run(0.5f);
		Assert.False(anim.playing);
		Assert.Equal(lit, light.color);
		Host.Mouse(0, true);
		Host.Frame();
		// One click does not close the tip, since the time scale is still zero afterwards; after
		// 0.4 s a second click closes it and game time resumes.
		Host.Mouse(0, false);
		Assert.Equal(0f, Time.timeScale);
		Host.Run(0.4f);
		Host.Mouse(0, true);
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Tip"));
		Assert.Matches("^6[0-2] FPS$", fps.text);
		Host.Run(2.6f);
		Assert.NotEqual(first, change.GetComponent<Text>().text);
		Assert.Equal(1f, change.GetComponent<Text>().color.a);
		// The light's colour loop runs on game time: red, green, blue in 1.5 s, then back: red by 2.5 s.
		Assert.True(light.color.r > 0.9f && light.color.g < 0.1f);
	}
}
