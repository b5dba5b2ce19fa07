/*
 * Holds one level's record. LoadFromDict fills one backing field per schema field and sets the
 * key. Each property reads the saved value under the key plus the field name, with the loaded
 * value as the fallback, and setters only save.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Generated data class of the "LevelData" schema. A set field is saved under "<key>_<field>" and
	/// read back over the data file's value, so every later lookup of the key sees it.
	/// </summary>
	public class GDELevelDataData : IGDEData
	{
		bool _isunlcok;
		public bool isunlcok
		{
			get { return GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok); }
			set { GDEDataManager.SetBool(_key + "_isunlcok", value); }
		}

		/// <summary>
		/// ModeInfo.NowStarNumber adds this up over every LevelData key and compares the total with
		/// UserData.FreeModeUnockStarNumber, so saving a higher value here can unlock free mode.
		/// </summary>
		int _nowStars;
		public int nowStars
		{
			get { return GDEDataManager.GetInt(_key + "_nowStars", _nowStars); }
			set { GDEDataManager.SetInt(_key + "_nowStars", value); }
		}

		float _Time;
		public float Time
		{
			get { return GDEDataManager.GetFloat(_key + "_Time", _Time); }
			set { GDEDataManager.SetFloat(_key + "_Time", value); }
		}

		float _g1st;
		public float g1st
		{
			get { return GDEDataManager.GetFloat(_key + "_g1st", _g1st); }
			set { GDEDataManager.SetFloat(_key + "_g1st", value); }
		}

		float _g2st;
		public float g2st
		{
			get { return GDEDataManager.GetFloat(_key + "_g2st", _g2st); }
			set { GDEDataManager.SetFloat(_key + "_g2st", value); }
		}

		float _g3st;
		public float g3st
		{
			get { return GDEDataManager.GetFloat(_key + "_g3st", _g3st); }
			set { GDEDataManager.SetFloat(_key + "_g3st", value); }
		}

		/// <summary>
		/// money is an int and exmoney a float, and each is read and saved through the calls for
		/// its own type.
		/// </summary>
		int _money;
		public int money
		{
			get { return GDEDataManager.GetInt(_key + "_money", _money); }
			set { GDEDataManager.SetInt(_key + "_money", value); }
		}

		float _exmoney;
		public float exmoney
		{
			get { return GDEDataManager.GetFloat(_key + "_exmoney", _exmoney); }
			set { GDEDataManager.SetFloat(_key + "_exmoney", value); }
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// _key must be set here before any property is used, since each save key is built from
			// it. For example, a level loaded as key L saves nowStars under "L_nowStars".
			_key = dataKey;
			dict.TryGetBool("isunlcok", out _isunlcok);
			dict.TryGetInt("nowStars", out _nowStars);
			dict.TryGetFloat("Time", out _Time);
			dict.TryGetFloat("g1st", out _g1st);
			dict.TryGetFloat("g2st", out _g2st);
			dict.TryGetFloat("g3st", out _g3st);
			dict.TryGetInt("money", out _money);
			dict.TryGetFloat("exmoney", out _exmoney);
		}
	}
}
