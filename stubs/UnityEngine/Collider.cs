// Stand-in for UnityEngine.Collider, BoxCollider and SphereCollider (engine not available): the
// shapes Physics.Raycast tests against; contacts are delivered by Host.TriggerEnter/Exit and
// Host.CollisionEnter, as the physics engine would send them.
namespace UnityEngine
{
	public partial class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
		/// <summary>The Rigidbody this collider belongs to: its own or the nearest parent's.</summary>
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		/// <summary>The ray distance to this collider's surface, or -1 when the ray misses it or
		/// starts inside it (Unity's raycasts do not report such colliders).</summary>
		internal virtual float Cast(Vector3 origin, Vector3 dir, out Vector3 normal) { normal = Vector3.zero; return -1f; }
	}

	public partial class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] Vector3 m_Size = Vector3.one;
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		internal override float Cast(Vector3 origin, Vector3 dir, out Vector3 normal)
		{
			normal = Vector3.zero;
			// In local space the box is axis-aligned; a point along the ray keeps its parameter t.
			Vector3 p = transform.InverseTransformPoint(origin), d = transform.InverseTransformVector(dir);
			Vector3 min = m_Center - m_Size * 0.5f, max = m_Center + m_Size * 0.5f;
			float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (p[i] < min[i] || p[i] > max[i]) return -1f; continue; }
				float t1 = (min[i] - p[i]) / d[i], t2 = (max[i] - p[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tIn) { tIn = t1; axis = i; }
				if (t2 < tOut) tOut = t2;
			}
			if (tIn > tOut || tIn < 0f || axis < 0) return -1f;
			var n = Vector3.zero;
			n[axis] = d[axis] > 0 ? -1f : 1f;
			normal = transform.TransformDirection(n).normalized;
			return tIn;
		}
	}

	public partial class SphereCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] float m_Radius = 0.5f;

		internal override float Cast(Vector3 origin, Vector3 dir, out Vector3 normal)
		{
			normal = Vector3.zero;
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(m_Center);
			float r = m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = origin - c;
			float b = Vector3.Dot(oc, dir), q = oc.sqrMagnitude - r * r;
			if (q <= 0f) return -1f;
			float disc = b * b - q;
			if (disc < 0f || b > 0f) return -1f;
			float t = -b - Mathf.Sqrt(disc);
			normal = (origin + dir * t - c).normalized;
			return t;
		}
	}
}
