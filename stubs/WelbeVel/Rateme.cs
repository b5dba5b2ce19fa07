// Stand-in for the maker's rate-me library (WelbeVel.Rateme, not available): it counts the
// distinct levels completed (kept in PlayerPrefs) and shows no rating prompt; the store page is
// only logged.
using System;
using System.Linq;
using UnityEngine;
using WelbeVel.Common;

namespace WelbeVel.Rateme
{
	public class RatemeLevelHandler : Singleton<RatemeLevelHandler>
	{
		const string PlayedLevelsKey = "Rateme_PlayedLevels";

		static string[] PlayedLevels()
		{
			return PlayerPrefs.GetString(PlayedLevelsKey, "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>How many different level ids were completed.</summary>
		public static int PlayedLevelCount() { return PlayedLevels().Length; }

		/// <summary>Records the level id once, then calls onDone (no prompt is shown).</summary>
		public void CompleteLevel(string levelId, Action onDone)
		{
			var levels = PlayedLevels();
			if (!levels.Contains(levelId)) PlayerPrefs.SetString(PlayedLevelsKey, string.Join("\n", levels.Concat(new[] { levelId })));
			if (onDone != null) onDone();
		}
	}

	public class RatemeHandler : Singleton<RatemeHandler>
	{
		public void ShowGamePage() { Debug.Log("Rateme: store page"); }
		public void ShowNow() { Debug.Log("Rateme: no rating prompt"); }
		public void Reset() { }
	}
}
