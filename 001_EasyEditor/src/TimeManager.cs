using UnityEngine;

/// <summary>
/// The game's clock speed: 0 pauses, 0.5 is slow motion, 1 runs normally. It drives
/// Time.timeScale, so Invoke, WaitForSeconds and scaled tweens follow it, and unscaled ones do not.
/// </summary>
public static class TimeManager {

	public static float scale {
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
