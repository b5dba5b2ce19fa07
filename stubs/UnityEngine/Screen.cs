// Stand-in for UnityEngine.Screen (engine not available): a 1280x720 landscape screen whose
// resolution SetResolution changes; Host.Display sets the device's native resolution.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; } = true;
		static int nativeWidth = 1280, nativeHeight = 720;
		public static Resolution currentResolution { get { return new Resolution { width = nativeWidth, height = nativeHeight, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void ResetState() { Display(1280, 720); fullScreen = true; }
		internal static void Display(int w, int h) { nativeWidth = width = w; nativeHeight = height = h; }
	}

	public static partial class Host
	{
		/// <summary>A device whose native screen resolution is width x height.</summary>
		public static void Display(int width, int height) { Screen.Display(width, height); }
	}
}
