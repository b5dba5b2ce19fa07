/*
 * Holds the player's record. Each property reads a saved value under the key plus the field name,
 * falling back to what LoadFromDict loaded.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Generated data class of the "UserData" schema. A set field is saved under "<key>_<field>" and
	/// read back over the data file's value, so every later lookup of the key sees it.
	/// </summary>
	public class GDEUserDataData : IGDEData
	{
		int _money;
		public int money
		{
			get { return GDEDataManager.GetInt(_key + "_money", _money); }
			set { GDEDataManager.SetInt(_key + "_money", value); }
		}

		int _nowlevel;
		public int nowlevel
		{
			get { return GDEDataManager.GetInt(_key + "_nowlevel", _nowlevel); }
			set { GDEDataManager.SetInt(_key + "_nowlevel", value); }
		}

		string _nowScene;
		public string nowScene
		{
			get { return GDEDataManager.GetString(_key + "_nowScene", _nowScene); }
			set { GDEDataManager.SetString(_key + "_nowScene", value); }
		}

		/// <summary>
		/// Garage.ShowCar sets this to the shown car's key whenever that car is unlocked, and
		/// Garage.Awake picks its first page by matching each Car key against it.
		/// </summary>
		string _nowcar;
		public string nowcar
		{
			get { return GDEDataManager.GetString(_key + "_nowcar", _nowcar); }
			set { GDEDataManager.SetString(_key + "_nowcar", value); }
		}

		int _FreeModeUnockStarNumber;
		public int FreeModeUnockStarNumber
		{
			// ModeInfo.UnlockFreeMode compares the summed best stars with this number. For
			// example, with 12 here, stars of 3 + 3 + 3 + 2 = 11 keep free mode locked, and one
			// more star unlocks it.
			get { return GDEDataManager.GetInt(_key + "_FreeModeUnockStarNumber", _FreeModeUnockStarNumber); }
			set { GDEDataManager.SetInt(_key + "_FreeModeUnockStarNumber", value); }
		}

		float _MaxOil;
		public float MaxOil
		{
			// OilAdder reads this on every check as the tank's size, and as the tank's level
			// before any level has been saved.
			get { return GDEDataManager.GetFloat(_key + "_MaxOil", _MaxOil); }
			set { GDEDataManager.SetFloat(_key + "_MaxOil", value); }
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			dict.TryGetInt("money", out _money);
			dict.TryGetInt("nowlevel", out _nowlevel);
			dict.TryGetString("nowScene", out _nowScene);
			dict.TryGetString("nowcar", out _nowcar);
			dict.TryGetInt("FreeModeUnockStarNumber", out _FreeModeUnockStarNumber);
			dict.TryGetFloat("MaxOil", out _MaxOil);
		}
	}
}
