/*
 * Holds one scene's record. LoadFromDict reads seven schema fields into backing fields and stores
 * the key. Each property reads the saved value under that key plus the field name, falling back to
 * the loaded value, while setters only save.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Generated data class of the "SceneData" schema. A set field is saved under "<key>_<field>" and
	/// read back over the data file's value, so every later lookup of the key sees it.
	/// </summary>
	public class GDESceneDataData : IGDEData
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

		/// <summary>
		/// usd is kept as text, not as a number, both in the data file and in the saved value.
		/// </summary>
		string _usd;
		public string usd
		{
			get { return GDEDataManager.GetString(_key + "_usd", _usd); }
			set { GDEDataManager.SetString(_key + "_usd", value); }
		}

		bool _watchad;
		public bool watchad
		{
			get { return GDEDataManager.GetBool(_key + "_watchad", _watchad); }
			set { GDEDataManager.SetBool(_key + "_watchad", value); }
		}

		/// <summary>
		/// sceneShowName and viewImage are plain strings; nothing here checks them against real
		/// scenes or resources.
		/// </summary>
		string _sceneShowName;
		public string sceneShowName
		{
			get { return GDEDataManager.GetString(_key + "_sceneShowName", _sceneShowName); }
			set { GDEDataManager.SetString(_key + "_sceneShowName", value); }
		}

		string _viewImage;
		public string viewImage
		{
			get { return GDEDataManager.GetString(_key + "_viewImage", _viewImage); }
			set { GDEDataManager.SetString(_key + "_viewImage", value); }
		}

		string _paykey;
		public string paykey
		{
			get { return GDEDataManager.GetString(_key + "_paykey", _paykey); }
			set { GDEDataManager.SetString(_key + "_paykey", value); }
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Every property's save key depends on _key, so it is set first. For example, a scene
			// loaded as key S saves paykey under "S_paykey".
			_key = dataKey;
			dict.TryGetBool("isunlcok", out _isunlcok);
			dict.TryGetInt("money", out _money);
			dict.TryGetString("usd", out _usd);
			dict.TryGetBool("watchad", out _watchad);
			dict.TryGetString("sceneShowName", out _sceneShowName);
			dict.TryGetString("viewImage", out _viewImage);
			dict.TryGetString("paykey", out _paykey);
		}
	}
}
