// Stand-in for UnityEngine.Application (engine not available): scene loading by name or build
// index through Host (at the end of the frame), the loaded scene's name and index; OpenURL and
// Quit only log.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool isQuitting { get; private set; }

		public static int loadedLevel { get; private set; } = -1;
		public static string loadedLevelName { get; private set; } = "";

		internal static void SetLoaded(int index, string name) { loadedLevel = index; loadedLevelName = name; Time.LevelLoaded(); }
		internal static void ResetState() { loadedLevel = -1; loadedLevelName = ""; isQuitting = false; targetFrameRate = -1; }

		static int Index(string name)
		{
			int i = Host.SceneIndex(name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return i;
		}
		public static void LoadLevel(int index) { Host.RequestLoad(index, null); }
		public static void LoadLevel(string name) { int i = Index(name); if (i >= 0) Host.RequestLoad(i, null); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { sceneIndex = index };
			Host.loads.Add(op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Index(name)); }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { isQuitting = true; Debug.Log("Application.Quit"); }
	}
}
