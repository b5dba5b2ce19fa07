// Stand-in for UnityEngine.Rigidbody, Joint/CharacterJoint and Collision (engine not available):
// the body's state as scripts set and read it. There is no solver: bodies do not move by
// themselves; scripts and the car stand-in move the transforms.
namespace UnityEngine
{
	public partial class Rigidbody : Component
	{
		[SerializeField] float m_Mass = 1f;
		[SerializeField] bool m_IsKinematic;
		Vector3 m_Velocity, m_CenterOfMass;
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public Vector3 centerOfMass { get { return m_CenterOfMass; } set { m_CenterOfMass = value; } }

		/// <summary>A continuous force over one physics step: velocity changes by force/mass*dt.</summary>
		public void AddForce(Vector3 force)
		{
			if (!m_IsKinematic) m_Velocity += force / m_Mass * Time.fixedDeltaTime;
		}
		/// <summary>Puts the body to sleep, which stops it.</summary>
		public void Sleep() { m_Velocity = Vector3.zero; }
	}

	public partial class Joint : Component
	{
		[SerializeField] Rigidbody m_ConnectedBody;
		public Rigidbody connectedBody { get { return m_ConnectedBody; } set { m_ConnectedBody = value; } }
	}

	public partial class CharacterJoint : Joint { }

	/// <summary>What one side of a collision learns about the other side.</summary>
	public partial class Collision
	{
		readonly Collider collider;
		internal Collision(Collider other) { collider = other; rigidbody = other.attachedRigidbody; }
		public Rigidbody rigidbody { get; }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
	}
}
