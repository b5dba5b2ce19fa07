// Stand-in for UnityEngine.Physics and RaycastHit (engine not available): raycasts against the
// box and sphere colliders of the world, and the layer collision matrix. Host.TriggerEnter/Exit
// and Host.CollisionEnter deliver contacts as the physics engine does, under its rules.
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static readonly bool[,] ignored = new bool[32, 32];
		static Physics() { Host.Resetting += () => System.Array.Clear(ignored, 0, ignored.Length); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) { Debug.LogError("layer numbers must be between 0 and 31"); return; }
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(origin, direction, out _, maxDistance, layerMask); }
		/// <summary>The nearest enabled collider on the mask that the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = Hits(origin, direction, maxDistance, layerMask).OrderBy(h => (h.point - origin).sqrMagnitude).FirstOrDefault();
			return hitInfo.collider != null;
		}
		/// <summary>Every enabled collider the ray enters within maxDistance, on the default layers
		/// (all but "Ignore Raycast"), in no set order.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
		{
			return Hits(origin, direction, maxDistance, ~(1 << 2)).ToArray();
		}

		static System.Collections.Generic.IEnumerable<RaycastHit> Hits(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			var dir = direction.normalized;
			if (dir == Vector3.zero) yield break;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Cast(origin, dir, out var n);
				if (t >= 0f && t <= maxDistance) yield return new RaycastHit { point = origin + dir * t, normal = n, collider = c };
			}
		}

		internal static bool Touching(Collider a, Collider b)
		{
			return a != null && b != null && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy
				&& !ignored[a.gameObject.layer, b.gameObject.layer];
		}
	}

	public static partial class Host
	{
		/// <summary>Collider a and b start to overlap: OnTriggerEnter goes to both sides (and their
		/// rigidbodies' objects). Unity needs a trigger on one side and a Rigidbody on one side.</summary>
		public static bool TriggerEnter(Collider a, Collider b) { return Trigger(a, b, "OnTriggerEnter"); }
		/// <summary>Collider a and b stop overlapping: OnTriggerExit, under the same rules.</summary>
		public static bool TriggerExit(Collider a, Collider b) { return Trigger(a, b, "OnTriggerExit"); }
		/// <summary>Solid colliders a and b hit: OnCollisionEnter(Collision) goes to both sides.
		/// Unity needs a non-kinematic Rigidbody on one side.</summary>
		public static bool CollisionEnter(Collider a, Collider b)
		{
			if (!Physics.Touching(a, b) || a.isTrigger || b.isTrigger) return false;
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if (!(ra != null && !ra.isKinematic) && !(rb != null && !rb.isKinematic)) return false;
			Send(a, "OnCollisionEnter", new Collision(b));
			Send(b, "OnCollisionEnter", new Collision(a));
			return true;
		}

		static bool Trigger(Collider a, Collider b, string message)
		{
			if (!Physics.Touching(a, b) || !(a.isTrigger || b.isTrigger) || a.attachedRigidbody == null && b.attachedRigidbody == null) return false;
			Send(a, message, b);
			Send(b, message, a);
			return true;
		}

		static void Send(Collider self, string message, object arg)
		{
			Message(self.gameObject, message, arg);
			var body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) Message(body.gameObject, message, arg);
		}
	}
}
