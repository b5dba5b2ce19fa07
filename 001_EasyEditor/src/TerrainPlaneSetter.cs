/*
 * Reshapes a terrain's heightmap to follow the colliders on this GameObject and its children.
 * SetTerrainPlane reads the whole heightmap and turns each sample into a world point. It casts a
 * ray down from detectHighOffset above that point and keeps the highest or lowest hit on its own
 * colliders, as detectFace chooses. CheckTerrainHeightValue converts that hit back to a heightmap
 * cell, adds the offset and writes the height if setterMode allows it. One SetHeights call applies
 * all changes at the end, and cancelFlag and currentProcess let other code stop the run and read
 * its progress.
 */
using UnityEngine;

public class TerrainPlaneSetter : MonoBehaviour
{
    /// <summary>
    /// 施加高度的模式，默认是上表面
    /// </summary>
    public enum TerrainColliderDetectFace
    {
        UpFace = 0,
        DownFace = 1

    }

    /// <summary>
    /// 地形的设置模式，默认直接设置目标高度
    /// </summary>
    public enum TerrainSetterMode
    {
        TargetHeight = 0,//直接设置目标高度
        OnlyIncreaseHeight = 1, //只会往上增加高度
        OnlyDecreaseHeigh = 2//只会往下降低高度
    }

    public Terrain targetTerrain;
    public bool cancelFlag;
    public float currentProcess = 0f;
    /// <summary>
    /// 地形的设置模式
    /// </summary>
    public TerrainSetterMode setterMode = TerrainSetterMode.TargetHeight;
    /// <summary>
    /// 最细部分的高度叠加，单位是Unity3D的世界坐标高度
    /// </summary>
    public float availablePointHighAdjustOffset = 0f;



    /// <summary>
    /// 碰撞体看什么面的高度算进来，默认是上表面
    /// </summary>
    public TerrainColliderDetectFace detectFace = TerrainColliderDetectFace.UpFace;
    /// <summary>
    /// Rays start this far above each sample's surface, so colliders higher than that are missed.
    /// </summary>
    public float detectHighOffset = 1000f;
    public int processMinCount = 50000000;
    public bool showDebug = true;

    /// <summary>
    /// 目标地形的每个点的实际长宽高尺寸，对应格子是Unity3D的坐标尺寸
    /// </summary>
    public Vector3 targetUnit
    {
        get
        {
            // Heightmap cell size: x and z are the world units between samples, and y is the world
            // height of a normalised value of 1.
            return targetTerrain.terrainData.heightmapScale;
        }
    }
    public void Reset()
    {
        targetTerrain = Terrain.activeTerrain;
    }

    /// <summary>
    /// 检查地形一个点的高度是否满足条件，满足则写入高度
    /// </summary>
    public float[,] CheckTerrainHeightValue(float[,] heights, ref Vector3 worldPosition, float applyHighOffset, TerrainSetterMode mode = TerrainSetterMode.TargetHeight)
    {
        Vector3 targetTerrainPosition = WorldToTerrainPostion(worldPosition);
        // The mode check compares the height that is written, offset included, with the current
        // terrain height.
        if (IsAvailableIndex(targetTerrainPosition.x, targetTerrain.terrainData.heightmapResolution) && IsAvailableIndex(targetTerrainPosition.z, targetTerrain.terrainData.heightmapResolution) && IsAvailableHeight(targetTerrainPosition + Vector3.up * WorldHeightToTerrainHeight(applyHighOffset), mode))
        {
            // Rows of the heights array are z and columns are x, as TerrainData.GetHeights returns
            // them. The array is changed in place, and the same array is returned.
            heights[(int)targetTerrainPosition.z, (int)targetTerrainPosition.x] = targetTerrainPosition.y + WorldHeightToTerrainHeight(applyHighOffset);
        }
        return heights;
    }

    public bool IsAvailableHeight(Vector3 terrainPosition, TerrainSetterMode mode = TerrainSetterMode.TargetHeight)
    {
        bool available = false;
        if (!available)//判断地形的绕过类型
        {
            // TargetHeight accepts every point without reading the current height.
            if (mode == TerrainSetterMode.TargetHeight)
            {
                available = true;
                return available;
            }
            // Reads from terrainData, which SetHeights updates only at the end of a run, so the
            // increase and decrease modes compare against the heights from before the run.
            float currnetHeight = GetTerrainHeight((int)terrainPosition.x, (int)terrainPosition.z);
            if (!available && mode == TerrainSetterMode.OnlyIncreaseHeight)
            {
                if (currnetHeight < terrainPosition.y)
                {
                    available = true;
                }
            }
            if (!available && mode == TerrainSetterMode.OnlyDecreaseHeigh)
            {
                if (currnetHeight > terrainPosition.y)
                {
                    available = true;
                }
            }
        }
        return available;
    }

    /// <summary>
    /// 检查地形xz的索引是否有效
    /// </summary>
    public static bool IsAvailableIndex(float value, int heightmapReSolution)
    {
        // Valid cell indices run from 0 to resolution - 1, so rounded coordinates outside the
        // terrain fail here.
        if (value >= 0 && value < heightmapReSolution)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 世界坐标向目标地形坐标的转换,xz的坐标相当于地形高度图的索引,取整
    /// </summary>
    public Vector3 WorldToTerrainPostion(Vector3 worldPosition)
    {
        Vector3 targetTerrainPosition;
        targetTerrainPosition = targetTerrain.transform.InverseTransformPoint(worldPosition);
        // x and z are rounded to the nearest sample index, while y stays a fractional normalised
        // height. For example, a terrain 1000 wide at resolution 513 has cells about 1.95 wide, so
        // local x 500 maps to index 256.
        targetTerrainPosition = new Vector3(Mathf.RoundToInt(targetTerrainPosition.x / targetUnit.x), targetTerrainPosition.y / targetUnit.y, Mathf.RoundToInt(targetTerrainPosition.z / targetUnit.z));
        return targetTerrainPosition;
    }

    public Vector3 TerrainToWorldPosition(int x, int y)
    {
        Vector3 value = new Vector3(x, GetTerrainHeight(x, y), y);
        return TerrainToWorldPosition(value);
    }

    /// <summary>
    /// 世界高度向地形高度的转换
    /// </summary>
    public float WorldHeightToTerrainHeight(float worldHeight)
    {
        // Divides by the terrain height: an offset of 2 on a terrain 600 high becomes about
        // 0.0033.
        return worldHeight / targetUnit.y;
    }

    /// <summary>
    /// 地形高度向世界高度的转换，一般默认的y值地形是0~1， 目标地形被放大了.terrainHeight.size.y倍
    /// </summary>
    public float TerrainHeightToWorldHeight(float terrainHeight)
    {
        return terrainHeight * targetUnit.y;
    }

    /// <summary>
    /// 从目标地形的TerrainData中取得高度值
    /// </summary>
    private float GetTerrainHeight(int x, int y)
    {
        return GetTerrainHeight(targetTerrain.terrainData, x, y);
    }

    /// <summary>
    /// 从TerrainData中获取高度值
    /// </summary>
    public static float GetTerrainHeight(TerrainData terrainData, int x, int y)
    {
        return terrainData.GetHeights(x, y, 1, 1)[0, 0];
    }

    public Vector3 TerrainToWorldPosition(Vector3 terrainPosition)
    {
        Vector3 worldPosition;
        worldPosition = new Vector3(terrainPosition.x * targetUnit.x, terrainPosition.y * targetUnit.y, terrainPosition.z * targetUnit.z);
        worldPosition = targetTerrain.transform.TransformPoint(worldPosition);
        return worldPosition;
    }

    [ContextMenu("SetTerrainPlane")]
    public void SetTerrainPlane()
    {
        if (targetTerrain == null)
        {
            Debug.LogError("Error terrain is null");
            return;
        }
        TerrainData terrainData = targetTerrain.terrainData;
        int resolution = terrainData.heightmapResolution;
        int count = resolution * resolution;
        float[,] heights = terrainData.GetHeights(0, 0, resolution, resolution);
        currentProcess = 0f;
        // cancelFlag is checked before each sample and is never cleared here, so it must be false
        // before a run. A cancelled run still writes the samples already processed, because
        // SetHeights runs after the loop.
        for (int i = 0; i < count && !cancelFlag; i++)
        {
            // 从格子上方detectHighOffset处向下检测本物体的碰撞体
            Vector3 worldPosition = TerrainToWorldPosition(i % resolution, i / resolution);
            bool found = false;
            // RaycastAll has no distance limit and returns hits in no set order, so every hit is
            // checked, and the filter drops the terrain and other objects.
            foreach (RaycastHit hit in Physics.RaycastAll(worldPosition + Vector3.up * detectHighOffset, Vector3.down))
            {
                if (IsAvailableCollider(hit))
                {
                    // The first own hit replaces the terrain height outright. Later hits are
                    // merged by CheckFacePoint, so the result is the top or bottom surface across
                    // all own colliders.
                    worldPosition.y = found ? CheckFacePoint(worldPosition.y, hit.point.y, detectFace) : hit.point.y;
                    found = true;
                }
            }
            // Samples with no own collider above them keep their current height.
            if (found)
            {
                heights = CheckTerrainHeightValue(heights, ref worldPosition, availablePointHighAdjustOffset, setterMode);
            }
            currentProcess = (i + 1f) / count;
            if (showDebug && (i + 1) % processMinCount == 0)
            {
                Debug.Log("SetTerrainPlane " + currentProcess);
            }
        }
        terrainData.SetHeights(0, 0, heights);
    }

    /// <summary>
    /// 重新计算地形的上下表面
    /// </summary>
    public float CheckFacePoint( float heightValue, float tempValue, TerrainColliderDetectFace faceValue)
    {
        if (faceValue == TerrainColliderDetectFace.UpFace)
        {
            heightValue = Mathf.Max(heightValue, tempValue);
        }
        else
        {
            heightValue = Mathf.Min(heightValue, tempValue);
        }
        return heightValue;
    }

    /// <summary>
    /// Accepts colliders on this transform or on any of its descendants.
    /// </summary>
    bool IsAvailableCollider(RaycastHit hit)
    {
        bool available = false;
        if (hit.collider.transform == transform)
        {
            available = true;
        }
        else if (hit.collider.transform.IsChildOf(transform))
        {
            available = true;
        }
        return available;
    }
}
