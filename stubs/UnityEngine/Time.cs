// Stand-in for UnityEngine.Time (engine not available): simulated time that Host advances frame
// by frame; timeScale scales the game's time, the unscaled and real clocks run on.
namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; } = 1f / 60f;
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; } = 1f / 60f;
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0 ? 0 : value; }
		}
		static float levelLoadTime;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * scale;
			time += deltaTime;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
		}

		internal static void LevelLoaded() { levelLoadTime = time; }

		internal static void ResetClock()
		{
			scale = 1f; time = 0; unscaledTime = 0; realtimeSinceStartup = 0; frameCount = 0; levelLoadTime = 0;
			deltaTime = unscaledDeltaTime = 1f / 60f; fixedDeltaTime = 0.02f;
		}
	}
}
