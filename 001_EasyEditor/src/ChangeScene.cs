using UnityEngine;

/// <summary>
/// Timed scene change: the screen fades out over the given seconds, then the scene loads and the
/// screen fades back in. lastSceneName keeps the scene that asked for the change, so a screen
/// reached through the loading scene can still go back to where the player came from.
/// </summary>
public static class ChangeScene {

	public static string lastSceneName;

	const float fadeInTime = 0.5f;

	public static void StartChange (string sceneName, float time = 1f) {
		lastSceneName = Application.loadedLevelName;
		FadeEffect.DoChangeScene (sceneName, time, fadeInTime);
	}
}
