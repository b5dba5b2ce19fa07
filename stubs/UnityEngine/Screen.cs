// Stand-in for UnityEngine.Screen (engine not available): a 1280x720 landscape screen whose
// resolution SetResolution changes; Host.Display sets the device's native resolution.
namespace UnityEngine
{
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static float dpi { get { return 160f; } }
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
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
