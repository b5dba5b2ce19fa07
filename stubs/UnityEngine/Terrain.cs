// Stand-in for UnityEngine.Terrain, TerrainData and the prototype and tree types (engine not
// available): the heightmap (normalised heights, [y, x]), sizes and the lists a terrain holds.
namespace UnityEngine
{
	public sealed partial class Terrain : Behaviour
	{
		public TerrainData terrainData { get; set; }
		/// <summary>The first enabled terrain of the scene.</summary>
		public static Terrain activeTerrain
		{
			get
			{
				foreach (Terrain t in FindObjectsOfType(typeof(Terrain))) if (t.enabled) return t;
				return null;
			}
		}
	}

	public sealed partial class TerrainData : Object
	{
		int resolution = 33;
		float[,] heights = new float[33, 33];
		Vector3 m_Size = new Vector3(32, 1, 32);

		/// <summary>Heightmap samples a side, 2^n + 1 from 33 to 4097; a change clears the heights.</summary>
		public int heightmapResolution
		{
			get { return resolution; }
			set
			{
				int n = 32;
				while (n < 4096 && n + 1 < value) n *= 2;
				resolution = n + 1;
				heights = new float[resolution, resolution];
			}
		}
		/// <summary>World size; y is the height that a normalised height of 1 reaches.</summary>
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
		/// <summary>World size of one heightmap cell.</summary>
		public Vector3 heightmapScale { get { return new Vector3(m_Size.x / (resolution - 1), m_Size.y, m_Size.z / (resolution - 1)); } }

		/// <summary>Heights of a block of samples, indexed [y, x], from 0 to 1.</summary>
		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			if (xBase < 0 || yBase < 0 || width < 0 || height < 0 || xBase + width > resolution || yBase + height > resolution)
				throw new System.ArgumentException("Trying to access out-of-bounds terrain height information.");
			var block = new float[height, width];
			for (int y = 0; y < height; y++) for (int x = 0; x < width; x++) block[y, x] = heights[yBase + y, xBase + x];
			return block;
		}
		public void SetHeights(int xBase, int yBase, float[,] block)
		{
			for (int y = 0; y < block.GetLength(0); y++)
				for (int x = 0; x < block.GetLength(1); x++)
					if (yBase + y < resolution && xBase + x < resolution) heights[yBase + y, xBase + x] = Mathf.Clamp01(block[y, x]);
		}

		public TreePrototype[] treePrototypes { get; set; } = new TreePrototype[0];
		public TreeInstance[] treeInstances { get; set; } = new TreeInstance[0];
		public int treeInstanceCount { get { return treeInstances.Length; } }
		public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
		public DetailPrototype[] detailPrototypes { get; set; } = new DetailPrototype[0];
	}

	public sealed partial class TreePrototype { public GameObject prefab { get; set; } }

	/// <summary>A placed tree: position normalised to the terrain size, rotation in radians.</summary>
	public partial struct TreeInstance
	{
		public Vector3 position;
		public float widthScale, heightScale, rotation;
		public int prototypeIndex;
	}

	public sealed partial class SplatPrototype { public Texture2D texture { get; set; } }

	public sealed partial class DetailPrototype
	{
		public GameObject prototype { get; set; }
		public Texture2D prototypeTexture { get; set; }
	}
}
