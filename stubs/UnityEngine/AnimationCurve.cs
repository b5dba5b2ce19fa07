// Stand-in for UnityEngine.AnimationCurve and Keyframe (engine not available): keys evaluated
// with Hermite interpolation by their tangents, as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public int tangentMode { get; set; }
	}

	[Serializable]
	public class AnimationCurve
	{
		readonly List<Keyframe> list = new List<Keyframe>();

		public AnimationCurve() { }

		public int AddKey(Keyframe key)
		{
			if (list.Exists(k => k.time == key.time)) return -1;
			int i = list.FindIndex(k => k.time > key.time);
			if (i < 0) i = list.Count;
			list.Insert(i, key);
			return i;
		}

		/// <summary>
		/// Past the first or last key this always holds that key's value, like Unity's default
		/// clamping, but the stub has no pre- or post-wrap modes, so looping or ping-pong curves
		/// differ.
		/// </summary>
		public float Evaluate(float time)
		{
			if (list.Count == 0) return 0f;
			if (time <= list[0].time) return list[0].value;
			var last = list[list.Count - 1];
			if (time >= last.time) return last.value;
			int i = list.FindIndex(k => k.time > time) - 1;
			Keyframe a = list[i], b = list[i + 1];
			float dt = b.time - a.time, t = (time - a.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}
}
