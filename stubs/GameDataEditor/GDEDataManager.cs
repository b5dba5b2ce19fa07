// Stand-in for the Game Data Editor plugin's runtime: reads the JSON data file from Resources and keeps
// changed field values in PlayerPrefs under "<key>_<field>".
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>Base of the generated data classes.</summary>
	public abstract class IGDEData
	{
		protected string _key;
		public string Key { get { return _key; } }
		public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
	}

	public static class GDEDataManager
	{
		const string schemaField = "_gdeSchema";
		static GDEDataManager() { Host.Resetting += () => DataDictionary = null; }

		public static Dictionary<string, object> DataDictionary { get; private set; }

		/// <summary>Loads the Resources text file (JSON: item key to its fields, each item naming its schema).</summary>
		public static bool Init(string dataFilePath)
		{
			var file = Resources.Load(dataFilePath) as TextAsset;
			if (file == null)
			{
				Debug.LogError("GDE: data file not found: " + dataFilePath);
				return false;
			}
			using (var doc = JsonDocument.Parse(file.text))
				DataDictionary = (Dictionary<string, object>)Read(doc.RootElement);
			return true;
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (var p in e.EnumerateObject()) dict[p.Name] = Read(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (var item in e.EnumerateArray()) list.Add(Read(item));
					return list;
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		/// <summary>The keys of the items of a schema, in file order; null and false for an unknown schema.</summary>
		public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
		{
			dataKeys = null;
			if (DataDictionary == null) return false;
			foreach (var pair in DataDictionary)
			{
				var fields = pair.Value as Dictionary<string, object>;
				if (fields != null && fields.TryGetValue(schemaField, out var s) && (s as string) == schema)
					(dataKeys ??= new List<string>()).Add(pair.Key);
			}
			return dataKeys != null;
		}

		// Saved values: a set field is kept in PlayerPrefs and read back over the file's value.
		public static int GetInt(string key, int defVal) { return PlayerPrefs.GetInt(key, defVal); }
		public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
		public static float GetFloat(string key, float defVal) { return PlayerPrefs.GetFloat(key, defVal); }
		public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
		public static bool GetBool(string key, bool defVal) { return PlayerPrefs.GetInt(key, defVal ? 1 : 0) == 1; }
		public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }
		public static string GetString(string key, string defVal) { return PlayerPrefs.GetString(key, defVal); }
		public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }
	}

	public static class GDEExtensionMethods
	{
		/// <summary>Builds the data class for an item key; null and false when the key is missing.</summary>
		public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
		{
			value = null;
			object fields;
			if (dict == null || key == null || !dict.TryGetValue(key, out fields) || !(fields is Dictionary<string, object>)) return false;
			value = new T();
			value.LoadFromDict(key, (Dictionary<string, object>)fields);
			return true;
		}

		/// <summary>A list of item keys in a field, built into data classes (missing keys left out).</summary>
		public static bool TryGetCustomList<T>(this Dictionary<string, object> fields, string name, out List<T> value) where T : IGDEData, new()
		{
			value = new List<T>();
			object keys;
			if (!fields.TryGetValue(name, out keys) || !(keys is List<object>)) return false;
			foreach (var k in (List<object>)keys)
			{
				T item;
				if (GDEDataManager.DataDictionary.TryGetCustom(k as string, out item)) value.Add(item);
			}
			return true;
		}

		public static bool TryGetInt(this Dictionary<string, object> fields, string name, out int value)
		{
			object v;
			bool ok = fields.TryGetValue(name, out v) && v is double;
			value = ok ? (int)(double)v : 0;
			return ok;
		}

		public static bool TryGetFloat(this Dictionary<string, object> fields, string name, out float value)
		{
			object v;
			bool ok = fields.TryGetValue(name, out v) && v is double;
			value = ok ? (float)(double)v : 0f;
			return ok;
		}

		public static bool TryGetBool(this Dictionary<string, object> fields, string name, out bool value)
		{
			object v;
			bool ok = fields.TryGetValue(name, out v) && v is bool;
			value = ok && (bool)v;
			return ok;
		}

		public static bool TryGetString(this Dictionary<string, object> fields, string name, out string value)
		{
			object v;
			value = fields.TryGetValue(name, out v) ? v as string : null;
			value ??= "";
			return v is string;
		}

		/// <summary>A colour stored as {"r":..,"g":..,"b":..,"a":..}.</summary>
		public static bool TryGetColor(this Dictionary<string, object> fields, string name, out Color value)
		{
			object v;
			var c = fields.TryGetValue(name, out v) ? v as Dictionary<string, object> : null;
			value = Color.black;
			if (c == null) return false;
			float r, g, b, a;
			c.TryGetFloat("r", out r); c.TryGetFloat("g", out g); c.TryGetFloat("b", out b);
			if (!c.TryGetFloat("a", out a)) a = 1f;
			value = new Color(r, g, b, a);
			return true;
		}
	}
}
