/*
 * Copies a Terrain's data into inspector lists for viewing. FreshData, run from the context menu,
 * rebuilds the tree prototype prefabs, the splat textures, the distinct detail prefabs and
 * textures, and the sorted set of prototype indices that placed trees actually use. TerrainTree
 * turns one placed tree into a record with its position in terrain-local units, its prefab and its
 * scale.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

public class TerrainDataViewer : MonoBehaviour
{
    public Terrain terrain;
    public int treeCount;
    public Transform treeInstanceRoot;
    public List<GameObject> prefabs = new List<GameObject>();
    public List<Texture2D> terrainTextures = new List<Texture2D>();
    public List<int> treeId = new List<int>();
    public List<GameObject> detailObject = new List<GameObject>();
    public List<Texture> detailTexture = new List<Texture>();
    public List<int> createTreeId = new List<int>();

    [System.Serializable]
    public class TerrainTree
    {
        public string name;

        public Vector3 position;
        public float rotation;
        public GameObject prefab;
        public float widthScale;
        public float heightScale;
        public int index;

        /// <summary>
        /// Instance positions are stored as 0..1 fractions of the terrain size, and multiplying by
        /// the size gives local units: x 0.5 on a terrain 1000 wide becomes 500. The terrain's own
        /// position is not added.
        /// </summary>
        public TerrainTree(TreeInstance instance, Terrain terrain)
        {
            position = instance.position;
            position.x *= terrain.terrainData.size.x;
            position.y *= terrain.terrainData.size.y;
            position.z *= terrain.terrainData.size.z;
            rotation = instance.rotation;
            index = instance.prototypeIndex;
            prefab = terrain.terrainData.treePrototypes[instance.prototypeIndex].prefab;
            widthScale = instance.widthScale;
            heightScale = instance.heightScale;
            name = prefab.name + " --> " + index;
        }
    }

    public void Reset()
    {
        terrain = GetComponent<Terrain>();
    }

    [ContextMenu("FreshData")]
    public void FreshData()
    {
        // With no terrain assigned, the lists keep their previous contents.
        if (terrain != null)
        {
            List<TreePrototype> treePrototypeList = new List<TreePrototype>();
            treePrototypeList.AddRange(terrain.terrainData.treePrototypes);
            prefabs.Clear();
            // Adds one entry per prototype in prototype order, so the list index matches
            // TreeInstance.prototypeIndex; null or repeated prefabs are kept.
            for (int i = 0; i < treePrototypeList.Count; i++)
            {
                prefabs.Add(treePrototypeList[i].prefab);
            }
            treeCount = terrain.terrainData.treeInstanceCount;
            terrainTextures.Clear();
            for (int i = 0; i < terrain.terrainData.splatPrototypes.Length; i++)
            {
                terrainTextures.Add(terrain.terrainData.splatPrototypes[i].texture);
            }
            detailObject.Clear();
            detailTexture.Clear();
            for (int i = 0; i < terrain.terrainData.detailPrototypes.Length; i++)
            {
                // The detail lists hold each non-null prefab or texture once, so their indices do
                // not match detail prototype indices.
                if (terrain.terrainData.detailPrototypes[i].prototype != null && !detailObject.Contains(terrain.terrainData.detailPrototypes[i].prototype))
                {
                    detailObject.Add(terrain.terrainData.detailPrototypes[i].prototype);
                }
                if (terrain.terrainData.detailPrototypes[i].prototypeTexture != null && !detailTexture.Contains(terrain.terrainData.detailPrototypes[i].prototypeTexture))
                {
                    detailTexture.Add(terrain.terrainData.detailPrototypes[i].prototypeTexture);
                }
            }
            // Lists only prototypes that at least one instance uses: instances of prototypes 2, 0
            // and 2 give [0, 2].
            treeId.Clear();
            for (int i = 0; i < terrain.terrainData.treeInstanceCount; i++)
            {
                if (!treeId.Contains(terrain.terrainData.treeInstances[i].prototypeIndex))
                {
                    treeId.Add(terrain.terrainData.treeInstances[i].prototypeIndex);
                }
            }
            treeId.Sort();
        }
    }
}
