// Stand-in for UnityEngine.LayerMask (engine not available): a 32-bit layer mask and the layer
// names of the project's Tag Manager (Unity's built-in layers; Host.Layer adds the user layers).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct LayerMask
	{
		static readonly string[] names = new string[32];
		static LayerMask() { Builtin(); Host.Resetting += Builtin; }
		static void Builtin()
		{
			Array.Clear(names, 0, names.Length);
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
		}
		internal static void SetName(int layer, string name)
		{
			if (layer < 8 || layer > 31) throw new ArgumentException("User layers are 8 to 31");
			names[layer] = name;
		}

		[SerializeField] int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

		/// <summary>The layer's name, or "" for an unnamed or out-of-range layer.</summary>
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] ?? "" : ""; }
		/// <summary>The layer with this name, or -1.</summary>
		public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName); }
	}

	public static partial class Host
	{
		/// <summary>Names a user layer (8..31) as the project's Tag Manager does.</summary>
		public static void Layer(int layer, string name) { LayerMask.SetName(layer, name); }
	}
}
