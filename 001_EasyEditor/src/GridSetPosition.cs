/*
 * Lays out the active children of targetRoot on a grid in local space, in the editor too. Update
 * compares the layout settings and the active child count with the values cached by the last
 * SortPosition, and re-sorts only when one differs. In edit mode this also needs
 * executeInEditModeFlag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GridSetPosition : MonoBehaviour
{

    public Transform targetRoot;
    public Vector3 startPosition = Vector3.zero;
    public Vector3 offset = new Vector3(10, 0, 10);
    public int columnCount = 5;
    public int rowCount = 5;
    private Vector3 oldOffset;
    /// <summary>
    /// Starts at 0 while columnCount defaults to 5, so the first check after loading reports a
    /// change and lays the grid out.
    /// </summary>
    private int oldcolumnCount;
    public bool ignoreHeight;

    public bool executeInEditModeFlag;
    /// <summary>
    /// Active child count from the last sort; switching a child on or off makes it differ and
    /// triggers a new layout.
    /// </summary>
    public int activeCount = 0;

    private Vector3 oldStartPosition = Vector3.zero;
    private int oldRowCount = 5;

    void Reset()
    {
        targetRoot = transform;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (executeInEditModeFlag || Application.isPlaying)
        {
            if (CheckNeedSortPosition())
            {
                SortPosition();
            }
        }
    }

    public bool CheckNeedSortPosition()
    {
        if (targetRoot == null)
        {
            return false;
        }

        if (startPosition != oldStartPosition || offset != oldOffset || columnCount != oldcolumnCount || rowCount != oldRowCount || activeCount != GetActiveCount(targetRoot))
        {
            return true;
        }
        return false;
    }
    [ContextMenu("SortPosition")]
    public void SortPosition()
    {
        oldStartPosition = startPosition;
        oldOffset = offset;
        Vector3 targetPosition = Vector3.zero;
        activeCount = GetActiveCount(targetRoot);
        oldcolumnCount = columnCount;
        oldRowCount = rowCount;
        int currentIndex = 0;
        for (int i = 0; i < targetRoot.childCount; i++)
        {
            // Inactive children keep their position and take no grid slot.
            if (targetRoot.GetChild(i).gameObject.activeSelf)
            {
                // Index k fills rows of columnCount along x, then rows along z up to rowCount,
                // then starts a new layer along y. With 5×5 and offset (10,0,10), k = 7 gives
                // (20,0,10) and k = 27 gives (20,offset.y,0), each plus startPosition.
                targetPosition = new Vector3(offset.x * (currentIndex % columnCount), offset.y * (currentIndex / (rowCount * columnCount)), offset.z * ((currentIndex % (rowCount * columnCount)) / columnCount)) + startPosition;
                if (ignoreHeight)
                {
                    // ignoreHeight keeps each child's own local y.
                    targetPosition.y = targetRoot.GetChild(i).localPosition.y;
                }

                targetRoot.GetChild(i).localPosition = targetPosition;
                currentIndex++;
            }
        }
    }

    private int GetActiveCount(Transform root)
    {
        int count = 0;
        for (int i = 0; i < root.childCount; i++)
        {
            if (root.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }
}
