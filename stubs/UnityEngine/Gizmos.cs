// Stand-in for UnityEngine.Gizmos (engine not available): there is no Scene view, so the draw
// calls only keep the colour; OnDrawGizmos is an editor message the host never sends.
namespace UnityEngine
{
	public static class Gizmos
	{
		static Gizmos() { Host.Resetting += () => color = Color.white; }
		public static Color color { get; set; } = Color.white;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
