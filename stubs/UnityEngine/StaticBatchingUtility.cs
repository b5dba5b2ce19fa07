// Stand-in for UnityEngine.StaticBatchingUtility (engine not available): there is no mesh data
// to merge and nothing is drawn, so combining changes nothing the game can see.
namespace UnityEngine
{
	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
