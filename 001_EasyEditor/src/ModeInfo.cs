using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Free-mode state. IsFreeMode and FreeModeIsUnLock name the PlayerPrefs keys: the first marks
/// the current run as free mode (Cover sets it), the second records an unlock bought or earned by
/// an ad. Free mode also unlocks once the best stars of all levels reach the UserData
/// FreeModeUnockStarNumber.
/// </summary>
public class ModeInfo {

	public string IsFreeMode = "IsFreeMode";
	public string FreeModeIsUnLock = "FreeModeIsUnLock";

	static ModeInfo modeInfoSington;

	public static ModeInfo GetSington () {
		if (modeInfoSington == null) {
			modeInfoSington = new ModeInfo ();
		}
		return modeInfoSington;
	}

	public bool IsInFreeMode () {
		return PlayerPrefs.GetInt (IsFreeMode, 0) == 1;
	}

	/// <summary>
	/// The sum of the best stars of every level, e.g. 3 + 2 + 0 gives 5.
	/// </summary>
	public int NowStarNumber () {
		int stars = 0;
		List<string> keys = Main.Sington ().GetKeysBySchema ("LevelData");
		if (keys == null) {
			return 0;
		}
		for (int i = 0; i < keys.Count; i++) {
			GDELevelDataData data;
			if (Main.Sington ().GetGameDate ().TryGetCustom (keys [i], out data)) {
				stars += data.nowStars;
			}
		}
		return stars;
	}

	/// <summary>
	/// True when free mode may be played: bought, won by an ad, or earned with stars.
	/// </summary>
	public bool UnlockFreeMode () {
		if (PlayerPrefs.GetInt (FreeModeIsUnLock, 0) == 1) {
			return true;
		}
		return NowStarNumber () >= Main.Sington ().GetUserData ().FreeModeUnockStarNumber;
	}

	/// <summary>
	/// The "free mode can be played" tip shows while free mode is unlocked and the player is not
	/// already in it.
	/// </summary>
	public bool ShowCanPlayFreeMode () {
		return UnlockFreeMode () && !IsInFreeMode ();
	}
}
