// Stand-in for UnityEngine.Input (engine not available): reads the input state that the host
// sets through Host.Key, Host.Mouse, Host.Axis and Host.Button. A key pressed before a frame is
// "down" during that frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Menu = 319
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
		internal static readonly List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool anyKey { get { return held.Count > 0 || buttons.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0 || buttonsDown.Count > 0; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
		static KeyCode Parse(string name) { return System.Enum.TryParse<KeyCode>(name, true, out var k) ? k : KeyCode.None; }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }
		public static float GetAxisRaw(string axisName) { float v = GetAxis(axisName); return v > 0 ? 1 : v < 0 ? -1 : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }

		internal static void EndFrame() { down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); }
		internal static void ResetState()
		{
			held.Clear(); EndFrame(); axes.Clear(); buttons.Clear(); touchList.Clear();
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
		public static void Touches(params Touch[] touches) { Input.touchList.Clear(); Input.touchList.AddRange(touches); }
	}
}
