// Stand-in for Unity Standard Assets' CrossPlatformInputManager: reads the input state the host
// sets (Host.Axis, Host.Button); no virtual on-screen controls.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return UnityEngine.Input.GetAxis(name); }
		public static bool GetButton(string name) { return UnityEngine.Input.GetButton(name); }
	}
}
