// Stand-in for UnityEngine.Resources and TextAsset (engine not available): text files come from
// 001_EasyEditor/Resources, prefabs and other assets from what the host registered.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public partial class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; } = "";
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] textEndings = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };

		/// <summary>The game's Resources folder: found upward from the program's folder.</summary>
		internal static string Folder
		{
			get
			{
				foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
					for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					{
						var f = Path.Combine(d.FullName, "001_EasyEditor", "Resources");
						if (Directory.Exists(f)) return f;
					}
				return null;
			}
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Host.prefabs.TryGetValue(path, out var asset))
			{
				if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
				if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
				return null;
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && Folder != null)
			{
				var file = textEndings.Select(e => Path.Combine(Folder, path + e)).FirstOrDefault(File.Exists);
				// Each call reads the file again and returns a new TextAsset, while Unity hands
				// back the same loaded object when a path is loaded again.
				if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}
}
