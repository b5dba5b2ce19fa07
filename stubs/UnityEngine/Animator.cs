// Stand-in for UnityEngine.Animator and its types (engine not available): no controller or clips;
// the current state follows the last state played or crossfaded to, and each frame, after
// Update, the animator sends OnAnimatorIK to its object and keeps the IK goals set there.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
	public enum AvatarIKHint { LeftKnee = 0, RightKnee = 1, LeftElbow = 2, RightElbow = 3 }

	public sealed partial class AnimationClip : Object { }

	public struct AnimatorStateInfo
	{
		internal string state;
		/// <summary>True for the state's name, or its path "Base Layer.Name".</summary>
		public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
	}

	public partial class Animator : Behaviour
	{
		static Animator() { Host.Ticking += (dt, unscaled) => { foreach (Animator a in FindObjectsOfType(typeof(Animator))) if (a.enabled) a.UpdateIK(); }; }

		string state;
		readonly Dictionary<int, Vector3> ikPositions = new Dictionary<int, Vector3>();
		readonly Dictionary<int, Quaternion> ikRotations = new Dictionary<int, Quaternion>();
		readonly Dictionary<int, float> ikWeights = new Dictionary<int, float>();

		public void Play(string stateName) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

		/// <summary>The IK pass: goals and weights start from none, then the object's scripts set them.</summary>
		void UpdateIK()
		{
			ikPositions.Clear(); ikRotations.Clear(); ikWeights.Clear();
			Host.Message(gameObject, "OnAnimatorIK", 0);
		}

		// Keys: goal, goal + 10 for rotation weights, hint + 20.
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[(int)goal] = goalPosition; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return ikPositions.TryGetValue((int)goal, out var p) ? p : transform.position; }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[(int)goal] = Mathf.Clamp01(value); }
		public float GetIKPositionWeight(AvatarIKGoal goal) { return ikWeights.TryGetValue((int)goal, out var w) ? w : 0f; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ikRotations[(int)goal] = goalRotation; }
		public Quaternion GetIKRotation(AvatarIKGoal goal) { return ikRotations.TryGetValue((int)goal, out var r) ? r : transform.rotation; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { ikWeights[(int)goal + 10] = Mathf.Clamp01(value); }
		public float GetIKRotationWeight(AvatarIKGoal goal) { return ikWeights.TryGetValue((int)goal + 10, out var w) ? w : 0f; }
		public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition) { ikPositions[(int)hint + 20] = hintPosition; }
		public Vector3 GetIKHintPosition(AvatarIKHint hint) { return ikPositions.TryGetValue((int)hint + 20, out var p) ? p : transform.position; }
		public void SetIKHintPositionWeight(AvatarIKHint hint, float value) { ikWeights[(int)hint + 20] = Mathf.Clamp01(value); }
		public float GetIKHintPositionWeight(AvatarIKHint hint) { return ikWeights.TryGetValue((int)hint + 20, out var w) ? w : 0f; }
	}
}
