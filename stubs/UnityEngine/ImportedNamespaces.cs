// Stand-in for the UnityEngine.PostProcessing and UnityEngine.Rendering namespaces: the game only
// imports them (ConnectBodyToTruck, RenderSkyboxCubemap); the internal holders make them exist.
namespace UnityEngine.PostProcessing
{
	internal static class NamespaceHolder { }
}

namespace UnityEngine.Rendering
{
	internal static class NamespaceHolder { }
}
