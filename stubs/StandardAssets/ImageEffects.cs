// Stand-in for the UnityStandardAssets.ImageEffects namespace: the game only imports it
// (ConnectBodyToTruck), so it holds no effect; the internal holder makes the namespace exist.
namespace UnityStandardAssets.ImageEffects
{
	internal static class NamespaceHolder { }
}
