// Stand-in for the ExtensityMethodLibrary helper library (not in the project): list clean-up,
// component search by type name, layer mask test and hierarchy paths.
using System.Collections.Generic;
using UnityEngine;

namespace ExtensityMethodLibrary
{
	public static class ExtensityMethod
	{
		/// <summary>Drops null and destroyed entries in place.</summary>
		public static void ClearNullItem<T>(ref List<T> list) where T : Object
		{
			if (list != null) list.RemoveAll(item => item == null);
		}

		/// <summary>Components of go and its descendants, depth first, whose type or a base type has
		/// the short name typeName ("Renderer" finds MeshRenderer and SkinnedMeshRenderer).</summary>
		public static List<Component> GetComponentsInChildren(this GameObject go, string typeName, bool includeInactive)
		{
			var list = new List<Component>();
			foreach (var c in go.GetComponentsInChildren(typeof(Component), includeInactive))
				if (IsTypeName(c.GetType(), typeName)) list.Add(c);
			return list;
		}

		public static Component GetComponentInChildren(this GameObject go, string typeName, bool includeInactive)
		{
			var list = GetComponentsInChildren(go, typeName, includeInactive);
			return list.Count > 0 ? list[0] : null;
		}

		static bool IsTypeName(System.Type type, string typeName)
		{
			for (var t = type; t != null; t = t.BaseType) if (t.Name == typeName) return true;
			return false;
		}

		public static bool IsInLayerMask(this GameObject go, LayerMask mask)
		{
			return (mask.value & (1 << go.layer)) != 0;
		}

		/// <summary>The hierarchy path "A/B/C" of t; without includeRoot the scene root's name is left out.</summary>
		public static string GetPath(Transform t, bool includeRoot)
		{
			string path = t.name;
			for (var p = t.parent; p != null; p = p.parent)
				if (includeRoot || p.parent != null) path = p.name + "/" + path;
			return path;
		}
	}
}
