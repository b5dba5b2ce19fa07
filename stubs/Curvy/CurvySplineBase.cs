// Stand-in for Curvy's spline base (FluffyUnderware.Curvy.CurvySplineBase): a simple spline of
// straight segments through its control points, which are its child transforms in order, in the
// spline's local space. TF runs 0..1 over the segments (each segment an equal share), as Curvy's.
// The project declares CurvyClamping itself (global namespace), so MoveFast takes it as an Enum,
// read by the project's numbers: Clamp = 0, Loop = 1, PingPong = 2.
using System;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public class CurvySplineBase : MonoBehaviour
	{
		bool initialized;

		/// <summary>Set once the spline has started, as Curvy is ready after its first refresh.</summary>
		public bool IsInitialized { get { return initialized; } }

		void Start() { initialized = true; }

		Vector3 Point(int i) { return transform.GetChild(i).localPosition; }
		int Segments { get { return Mathf.Max(0, transform.childCount - 1); } }

		/// <summary>The local position at tf.</summary>
		public Vector3 Interpolate(float tf)
		{
			if (Segments == 0) return transform.childCount == 1 ? Point(0) : Vector3.zero;
			float f = Mathf.Clamp01(tf) * Segments;
			int i = Mathf.Min(Mathf.FloorToInt(f), Segments - 1);
			return Vector3.LerpUnclamped(Point(i), Point(i + 1), f - i);
		}

		/// <summary>The local direction of the segment at tf.</summary>
		public Vector3 GetTangent(float tf, Vector3 position)
		{
			if (Segments == 0) return Vector3.forward;
			int i = Mathf.Min(Mathf.FloorToInt(Mathf.Clamp01(tf) * Segments), Segments - 1);
			return (Point(i + 1) - Point(i)).normalized;
		}

		public Vector3 GetOrientationUpFast(float tf) { return Vector3.up; }

		/// <summary>Moves tf by distance (local units) in direction dir, with the given clamping at the ends.</summary>
		public Vector3 MoveFast(ref float tf, ref int dir, float distance, Enum clamping)
		{
			float length = DistanceAt(1f);
			if (length <= 0f) return Interpolate(tf);
			float d = DistanceAt(tf) + (dir >= 0 ? distance : -distance);
			switch (Convert.ToInt32(clamping))
			{
				case 1: d = Mathf.Repeat(d, length); break;
				case 2:
					if (d > length) { d = 2 * length - d; dir = -dir; }
					else if (d < 0) { d = -d; dir = -dir; }
					d = Mathf.Clamp(d, 0, length);
					break;
				default: d = Mathf.Clamp(d, 0, length); break;
			}
			tf = TFAt(d);
			return Interpolate(tf);
		}

		float DistanceAt(float tf)
		{
			float f = Mathf.Clamp01(tf) * Segments, d = 0;
			for (int i = 0; i < Segments; i++)
				d += Vector3.Distance(Point(i), Point(i + 1)) * Mathf.Clamp01(f - i);
			return d;
		}

		float TFAt(float distance)
		{
			for (int i = 0; i < Segments; i++)
			{
				float len = Vector3.Distance(Point(i), Point(i + 1));
				if (distance <= len || i == Segments - 1) return (i + (len > 0 ? Mathf.Clamp01(distance / len) : 1f)) / Segments;
				distance -= len;
			}
			return 0f;
		}
	}
}

namespace FluffyUnderware.Curvy.Utils
{
	internal static class NamespaceHolder { }
}

namespace FluffyUnderware.Curvy.Generator.Modules
{
	internal static class NamespaceHolder { }
}
