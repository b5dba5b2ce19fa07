/*
 * Holds one car's record from the game data. LoadFromDict stores the data key and copies each
 * schema field into a private backing field. Each property reads the saved value under that key
 * plus the field name, with the backing field as the fallback. The paint and wheel properties
 * store only an item's key and look the GDEItemData up again on every read. Garage gets one per
 * key of the Car schema.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Generated data class of the "Car" schema. A set field is saved under "<key>_<field>" and
	/// read back over the data file's value, so every later lookup of the key sees it.
	/// </summary>
	public class GDECarData : IGDEData
	{
		/// <summary>
		/// The setter never writes this backing field, so it keeps the value loaded from the data
		/// file and serves only as the getter's fallback; the same holds for every property below.
		/// </summary>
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

		int _nowLevel;
		public int nowLevel
		{
			get { return GDEDataManager.GetInt(_key + "_nowLevel", _nowLevel); }
			set { GDEDataManager.SetInt(_key + "_nowLevel", value); }
		}

		int _upDateMoney;
		public int upDateMoney
		{
			get { return GDEDataManager.GetInt(_key + "_upDateMoney", _upDateMoney); }
			set { GDEDataManager.SetInt(_key + "_upDateMoney", value); }
		}

		float _handl;
		public float handl
		{
			get { return GDEDataManager.GetFloat(_key + "_handl", _handl); }
			set { GDEDataManager.SetFloat(_key + "_handl", value); }
		}

		float _handlAdd;
		public float handlAdd
		{
			get { return GDEDataManager.GetFloat(_key + "_handlAdd", _handlAdd); }
			set { GDEDataManager.SetFloat(_key + "_handlAdd", value); }
		}

		float _speed;
		public float speed
		{
			get { return GDEDataManager.GetFloat(_key + "_speed", _speed); }
			set { GDEDataManager.SetFloat(_key + "_speed", value); }
		}

		float _speedAdd;
		public float speedAdd
		{
			get { return GDEDataManager.GetFloat(_key + "_speedAdd", _speedAdd); }
			set { GDEDataManager.SetFloat(_key + "_speedAdd", value); }
		}

		string _nowpaint;
		public GDEItemData nowpaint
		{
			get
			{
				GDEItemData item;
				// The saved value is an item key, not the item. For example, after nowpaint is set
				// to an item whose Key is K, the saved string is K, and this read looks K up in
				// the data dictionary again.
				GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowpaint", _nowpaint), out item);
				return item;
			}
			// value.Key is read without a check, so assigning null throws before anything is
			// saved.
			set { GDEDataManager.SetString(_key + "_nowpaint", value.Key); }
		}

		string _temppaint;
		public GDEItemData temppaint
		{
			get
			{
				GDEItemData item;
				GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_temppaint", _temppaint), out item);
				return item;
			}
			set { GDEDataManager.SetString(_key + "_temppaint", value.Key); }
		}

		string _nowwheel;
		public GDEItemData nowwheel
		{
			get
			{
				GDEItemData item;
				GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowwheel", _nowwheel), out item);
				return item;
			}
			set { GDEDataManager.SetString(_key + "_nowwheel", value.Key); }
		}

		string _tempwheel;
		public GDEItemData tempwheel
		{
			get
			{
				GDEItemData item;
				GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_tempwheel", _tempwheel), out item);
				return item;
			}
			set { GDEDataManager.SetString(_key + "_tempwheel", value.Key); }
		}

		/// <summary>
		/// Both lists are plain fields: changes to them are not saved, and LoadFromDict replaces
		/// them.
		/// </summary>
		public List<GDEItemData> paint_list;

		public List<GDEItemData> wheel_list;

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Every property builds its save key from _key, so properties may be used only after
			// this call has set it.
			_key = dataKey;
			dict.TryGetBool("isunlcok", out _isunlcok);
			dict.TryGetInt("money", out _money);
			dict.TryGetInt("nowLevel", out _nowLevel);
			dict.TryGetInt("upDateMoney", out _upDateMoney);
			dict.TryGetFloat("handl", out _handl);
			dict.TryGetFloat("handlAdd", out _handlAdd);
			dict.TryGetFloat("speed", out _speed);
			dict.TryGetFloat("speedAdd", out _speedAdd);
			dict.TryGetString("nowpaint", out _nowpaint);
			dict.TryGetString("temppaint", out _temppaint);
			dict.TryGetString("nowwheel", out _nowwheel);
			dict.TryGetString("tempwheel", out _tempwheel);
			dict.TryGetCustomList("paint_list", out paint_list);
			dict.TryGetCustomList("wheel_list", out wheel_list);
		}
	}
}
