using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Generated data class of the "Item" schema. A set field is saved under "<key>_<field>" and
	/// read back over the data file's value, so every later lookup of the key sees it.
	/// </summary>
	public class GDEItemData : IGDEData
	{
		bool _isunlcok;
		public bool isunlcok
		{
			get { return GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok); }
			set { GDEDataManager.SetBool(_key + "_isunlcok", value); }
		}

		int _money;
		public int money
		{
			get { return GDEDataManager.GetInt(_key + "_money", _money); }
			set { GDEDataManager.SetInt(_key + "_money", value); }
		}

		public Color paintcolor;

		string _resouce;
		public string resouce
		{
			get { return GDEDataManager.GetString(_key + "_resouce", _resouce); }
			set { GDEDataManager.SetString(_key + "_resouce", value); }
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			dict.TryGetBool("isunlcok", out _isunlcok);
			dict.TryGetInt("money", out _money);
			dict.TryGetColor("paintcolor", out paintcolor);
			dict.TryGetString("resouce", out _resouce);
		}
	}
}
