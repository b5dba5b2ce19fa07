// Stand-in for UnityEngine.Mesh, MeshFilter, MeshRenderer and SkinnedMeshRenderer (engine not
// available): mesh data held in arrays (copies in and out, as Unity's); nothing is drawn.
namespace UnityEngine
{
	public sealed partial class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		int[] m_Triangles = new int[0];
		int m_SubMeshCount = 1;

		public Mesh() { }
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
		/// <summary>The indices of all submeshes, three a triangle.</summary>
		public int[] triangles
		{
			get { return (int[])m_Triangles.Clone(); }
			set
			{
				if (value.Length % 3 != 0) { Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3."); return; }
				foreach (int i in value)
					if (i < 0 || i >= m_Vertices.Length) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
				m_Triangles = (int[])value.Clone();
			}
		}
		public int subMeshCount { get { return m_SubMeshCount; } set { m_SubMeshCount = value; } }

		internal override Object CloneAsset()
		{
			var copy = (Mesh)base.CloneAsset();
			copy.m_Vertices = (Vector3[])m_Vertices.Clone();
			copy.m_Triangles = (int[])m_Triangles.Clone();
			return copy;
		}
	}

	public sealed partial class MeshFilter : Component
	{
		Mesh m_Mesh;
		bool instanced;
		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; instanced = false; } }
		/// <summary>The filter's own copy of its mesh, made on first use ("X Instance") as Unity does.</summary>
		public Mesh mesh
		{
			get
			{
				if (!instanced)
				{
					m_Mesh = m_Mesh == null ? new Mesh() : (Mesh)m_Mesh.CloneAsset();
					if (m_Mesh.name != "") m_Mesh.name += " Instance";
					instanced = true;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; instanced = true; }
		}
	}

	public partial class MeshRenderer : Renderer { }

	public partial class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}
}
