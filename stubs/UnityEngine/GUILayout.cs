// Stand-in for UnityEngine.GUILayout (immediate-mode GUI): nothing is drawn. Host runs OnGUI once
// a frame after LateUpdate; a button returns true in the pass after the host clicked the button
// with that text (Host.ClickGUI).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUILayout
	{
		internal static readonly List<string> clicks = new List<string>();
		static GUILayout() { Host.Resetting += clicks.Clear; }

		public static bool Button(string text) { return clicks.Remove(text); }
	}

	public static partial class Host
	{
		/// <summary>Clicks the GUILayout button with this text in the next frame's OnGUI.</summary>
		public static void ClickGUI(string text) { GUILayout.clicks.Add(text); }

		static void RunGUI()
		{
			foreach (var c in Snapshot()) if (Runs(c) && c.started) Call(c, "OnGUI");
			GUILayout.clicks.Clear();
		}
	}
}
