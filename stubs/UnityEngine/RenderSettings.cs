// Stand-in for UnityEngine.RenderSettings (engine not available): the scene's lighting values the
// game sets and reads, back to the defaults of a new scene on Host.Reset; nothing is lit.
namespace UnityEngine
{
	public static class RenderSettings
	{
		static RenderSettings() { Host.Resetting += Defaults; Defaults(); }

		static void Defaults()
		{
			ambientSkyColor = new Color(0.212f, 0.227f, 0.259f, 1f);
			skybox = new Material(Shader.Find("Skybox/Procedural")) { name = "Default-Skybox" };
		}

		public static Color ambientSkyColor { get; set; }
		public static Material skybox { get; set; }
	}
}
