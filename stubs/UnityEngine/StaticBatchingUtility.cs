// Stand-in for UnityEngine.StaticBatchingUtility (engine not available): there is no mesh data
// to merge, so combining marks the active renderers under the root as part of a static batch.
namespace UnityEngine
{
	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot)
		{
			foreach (var r in staticBatchRoot.GetComponentsInChildren<Renderer>()) r.isPartOfStaticBatch = true;
		}
	}

	public partial class Renderer
	{
		public bool isPartOfStaticBatch { get; internal set; }
	}
}
