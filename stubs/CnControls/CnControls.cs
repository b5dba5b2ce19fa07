// Stand-in for the CnControls on-screen joystick plugin (CnInputManager, DpadAxis): the virtual
// axes and buttons read the input state the host sets (Host.Axis, Host.Button); nothing is drawn.
// ControlMovementDirection is the project's own file, so it is not declared here.
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
		public static bool GetButtonDown(string buttonName) { return Input.GetButtonDown(buttonName); }
	}

	/// <summary>A D-pad button's axis: the sign it gives its axis when pressed.</summary>
	public class DpadAxis : MonoBehaviour
	{
		public float AxisMultiplier = 1f;
	}
}
