/*
 * Stores a height map texture, a colour channel choice, a terrain and a height offset as
 * serialized settings. Its only behaviour is Reset picking up the Terrain on the same GameObject.
 */
using UnityEngine;

public class TerrainHeightMap : MonoBehaviour
{    
    
    public enum ChanelMask
    {
        R = 0,
        G = 1,
        B = 2,
        A = 3
    }

    public Texture2D heightMapTexture;
    public ChanelMask targetMask = ChanelMask.R;
    public Terrain terrain;
    /// <summary>
    /// 地表高度的调整偏移值，单位是Unity3D的高度单位
    /// </summary>
    public float addjustOffset = 1f;

    public void Reset()
    {
        terrain = GetComponent<Terrain>();
    }

	private void Start () {
	
	}

	private void Update () {	
	}
}
