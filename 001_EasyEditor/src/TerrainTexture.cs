/*
 * Stores serialized settings for a terrain: a layer index, a source texture, one of four colour
 * channels, an offset and a force-check flag. Its only behaviour is Reset picking up the Terrain
 * on the same GameObject; Start and Update are empty.
 */
using UnityEngine;

public class TerrainTexture : MonoBehaviour
{

    public enum ChanelMask
    {
        R = 0,
        G = 1,
        B = 2,
        A = 3
    }

    public int terrainTextureIndex;
    public Texture2D alphaMapTexture;
    public ChanelMask targetMask = ChanelMask.R;
    public Terrain terrain;
    /// <summary>
    /// 贴图的偏移值，通常精确对应一个格子，用于调整贴图漂移，正常情况下地表想储存到对应贴图上的偏移为0
    /// 减少此值，目标地表最终效果向Terrian坐标系的Z轴正方向偏移，会出现截断问题
    /// 反之增加此值则向Z轴反方向偏移，会出现边缘颜色直接复制问题
    /// </summary>
    public float addjustOffset = 1f;
    /// <summary>
    /// 点击按钮自动保存贴图的时候，是否强制检查地表和地形的碰撞关系，地表每次变化，建议使用此参数
    /// </summary>
    public bool forceCheck = false;

    public void Reset()
    {
        terrain = GetComponent<Terrain>();
    }
    private void Start () {
	}

	private void Update () {	
	}
}
