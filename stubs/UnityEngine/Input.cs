// Stand-in for UnityEngine.Input (engine not available): reads the input state that the host
// sets through Host.Key, Host.Mouse, Host.Axis and Host.Button. A key pressed before a frame is
// "down" during that frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, C = 99, V = 118, Mouse0 = 323
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		internal static void EndFrame() { down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); }
		internal static void ResetState()
		{
			held.Clear(); EndFrame(); axes.Clear(); buttons.Clear();
			mousePosition = Vector3.zero; acceleration = Vector3.zero;
		}
	}

	public static partial class Host
	{
		/// <summary>Presses (true) or releases (false) a key; GetKeyDown/Up see it in the next frame.</summary>
		public static void Key(KeyCode key, bool pressed)
		{
			if (pressed && Input.held.Add(key)) Input.down.Add(key);
			if (!pressed && Input.held.Remove(key)) Input.up.Add(key);
		}
		public static void Mouse(int button, bool pressed) { Key(KeyCode.Mouse0 + button, pressed); }
		public static void MousePosition(Vector3 position) { Input.mousePosition = position; }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Button(string name, bool pressed)
		{
			if (pressed && Input.buttons.Add(name)) Input.buttonsDown.Add(name);
			if (!pressed && Input.buttons.Remove(name)) Input.buttonsUp.Add(name);
		}
	}
}
