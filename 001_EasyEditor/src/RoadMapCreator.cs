/*
 * Builds a level from square road tiles on a grid 130 units apart. In the editor, CreatMap chains
 * random tiles from maps, each tile's exit direction giving the next grid step and entry. It
 * frames them with a start tile at the origin and an end tile past the last exit, and records
 * names, positions and angles in parallel lists. At play time CreatLevel replays those lists,
 * after which the MissionHandle on the same object loads and initialises its nodes. Start also
 * adds scene water and picks the weather.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 地图管理类
/// </summary>
public class RoadMapCreator : MonoBehaviour
{
    /// <summary>
    /// Static, so CopyMaps on one creator and PasteMaps on another share the same prefab list.
    /// </summary>
    public static List<GameObject> copyMapLists = new List<GameObject>();
    [Header("可用地图")]
    public bool autoCreat=true;
    public GameObject[] maps;
    /// <summary>
    /// Grid cell of each random tile in order, for example (0,1) then (1,1).
    /// </summary>
    public List<Vector2> mapIndex=new List<Vector2>();
    public List<Map> loadmap=new List<Map>(); //保存已经创建的地图


    [Header("地图难度设置")]
    public int easyCount;
    public int mediumCount;
    public int hardCount;

    /// <summary>
    /// Working counts used up by CreatOne, so the inspector counts stay as set.
    /// </summary>
    private int easyCountSave;
    private int mediumCountSave;
    private int hardCountSave;

    [Header("起始地图与终点地图")]
    public GameObject startMap; 
    public GameObject endMap;

    [HideInInspector]
    public Vector2 nowVec=Vector2.zero;
    [HideInInspector]
    public int nowIndex;//进度指示0.。。。

    [Header("背景设置")]
    public int roadNumber=10;
    public bool isScene5;
    public bool isScene6;
    public GameObject scene5_Water;
    public GameObject scene6_Water;
    public List<string> mapsName;     //保存地图需要的数据，需要列表数据保存进硬盘.........
    /// <summary>
    /// mapsName, mapsPosition and mapsAnlge are parallel: entry i of each describes the same tile.
    /// </summary>
    public List<Vector3> mapsPosition;
    public List<Vector3> mapsAnlge;
    public Vector3 startMapPosition;
    public Vector3 endMapPosition;
    public Vector3 startMapAngle;
    public Vector3 endMapAngle;
    public float BestTime;
    /// <summary>
    /// 0, 1 and 2 select normal, light snow and heavy snow in Start; other values leave the weather
    /// unchanged.
    /// </summary>
    public int weather;


    [ContextMenu("CopyMaps")]
    void CopyMaps()
    {
        RoadMapCreator.copyMapLists.Clear();
        RoadMapCreator.copyMapLists.AddRange(this.maps);
    }


    [ContextMenu("PasteMaps")]
    void PasteMaps()
    {
        // An empty clipboard leaves maps as it is.
        if (RoadMapCreator.copyMapLists.Count <= 0)
        {
            return;
        }
        this.maps = RoadMapCreator.copyMapLists.ToArray();
    }


    void Start()
    {
        if (this.isScene5)
        {
            UnityEngine.Object.Instantiate<GameObject>(this.scene5_Water);
        }
        if (this.isScene6)
        {
            UnityEngine.Object.Instantiate<GameObject>(this.scene6_Water);
        }


        if (this.autoCreat)  //假如是第一次运行游戏会自动创建地图
        {
            this.CreatLevel();
            // Nodes are loaded only after the tiles exist, then initialised; without autoCreat,
            // the nodes already in the scene are only initialised.
            base.GetComponent<MissionHandle>().LoadNode();
            base.GetComponent<MissionHandle>().InitNodes();
        }
        else
        {
            base.GetComponent<MissionHandle>().InitNodes();
        }


        if (this.weather == 0)
        {
            UnityEngine.Object.FindObjectOfType<SceneChanger>().SetNormal();
        }
        if (this.weather == 1)
        {
            UnityEngine.Object.FindObjectOfType<SceneChanger>().SetSmallSnow();
        }
        if (this.weather == 2)
        {
           UnityEngine.Object.FindObjectOfType<SceneChanger>().SetBigSnow();
        }
    }


    [ContextMenu("保存关卡")]
    public void SaveLevel()
    {
        base.GetComponent<MissionHandle>().SaveNodes();
    }


    [ContextMenu("加载关卡")]
    public void LoadLevel()
    {
        this.CreatLevel();
        base.GetComponent<MissionHandle>().LoadNode();
    }


    public void ClearLevel()
    {
        int childCount = base.transform.childCount;
        // Walks backwards because DestroyImmediate removes each child at once and would shift the
        // later indices.
        for (int i = childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(base.transform.GetChild(i).gameObject);
        }
    }


    public void CreatLevel()
    {
        // Each saved name is matched against every prefab by name; a name with no prefab places
        // nothing, and prefabs sharing a name each place a copy.
        for (int i = 0; i < this.mapsName.Count; i++)
        {
            for (int j = 0; j < this.maps.Length; j++)
            {
                if (this.mapsName[i] == this.maps[j].name)
                {
                    GameObject mapObject = UnityEngine.Object.Instantiate(this.maps[j], this.mapsPosition[i], Quaternion.Euler(this.mapsAnlge[i]));
                    mapObject.transform.parent = base.transform;
                    this.loadmap.Add(mapObject.GetComponent<Map>());
                }
            }
        }
        GameObject startObject = UnityEngine.Object.Instantiate(this.startMap, this.startMapPosition, Quaternion.Euler(this.startMapAngle));
        startObject.transform.parent = base.transform;
        GameObject endObject = UnityEngine.Object.Instantiate(this.endMap, this.endMapPosition, Quaternion.Euler(this.endMapAngle));
        endObject.transform.parent = base.transform;
        // Kept in loadmap, so a new road made after a load clears these tiles.
        this.loadmap.Add(startObject.GetComponent<Map>());
        this.loadmap.Add(endObject.GetComponent<Map>());
    }


    [ContextMenu("CreatMap")]
    void CrearWorld()
    {
        // Clear destroys the tiles of the previous build and empties the saved lists first.
        this.Clear();
        this.easyCountSave = this.easyCount;
        this.mediumCountSave = this.mediumCount;
        this.hardCountSave = this.hardCount;
        int triesLeft = 1000;
        // CreatOne never takes a count below zero, so unless one starts negative the loop stops
        // only when all 1000 tries are used; skipped tries still count.
        while (this.easyCountSave >= 0 && this.mediumCountSave >= 0 && this.hardCountSave >= 0)
        {
            this.CreatOne();
            triesLeft--;
            if (triesLeft <= 0)
            {
                break;
            }
        }
        Map map = UnityEngine.Object.Instantiate(this.startMap, Vector3.zero, Quaternion.identity).GetComponent<Map>();
        // Inserted at index 0 so the last entry is still the final random tile.
        this.loadmap.Insert(0, map);
        map.transform.parent = base.transform;
        this.startMapPosition = map.transform.position;
        this.startMapAngle = map.transform.eulerAngles;
        // Example: a last tile in cell (1,3) with exit (1,0) puts the end tile in (2,3), at
        // (260,0,390), turned to 270 degrees.
        this.nowVec += this.loadmap[this.loadmap.Count - 1].outMapVec;
        map = UnityEngine.Object.Instantiate(this.endMap, new Vector3(this.nowVec.x * 130f, 0f, this.nowVec.y * 130f), Quaternion.identity).GetComponent<Map>();
        if (this.loadmap[this.loadmap.Count - 1].outMapVec.x == 1f)
        {
            map.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
        }
        if (this.loadmap[this.loadmap.Count - 1].outMapVec.x == -1f)
        {
            map.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        }
        if (this.loadmap[this.loadmap.Count - 1].outMapVec.y == 1f)
        {
            map.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        }
        if (this.loadmap[this.loadmap.Count - 1].outMapVec.y == -1f)
        {
            map.transform.localEulerAngles = Vector3.zero;
        }
        this.loadmap.Add(map);
        map.transform.parent = base.transform;
        this.endMapPosition = map.transform.position;
        this.endMapAngle = map.transform.eulerAngles;
        // 13 per random tile, so ten tiles give 130.
        this.BestTime = this.mapsName.Count * 13;
    }


    private void Clear()
    {
        this.nowIndex = 0;
        this.nowVec = Vector2.zero;
        for (int i = 0; i < this.loadmap.Count; i++)
        {
            // Tiles already deleted by hand are skipped.
            if (this.loadmap[i] != null)
            {
                UnityEngine.Object.DestroyImmediate(this.loadmap[i].gameObject);
            }
        }
        this.mapIndex.Clear();
        this.loadmap.Clear();
        this.mapsName.Clear();
        this.mapsPosition.Clear();
        this.mapsAnlge.Clear();
    }


    /// <summary>
    /// A random prefab is skipped with no tile placed, and no count used, once any of its
    /// difficulties has used up its count; a prefab marked with several uses up one from each.
    /// </summary>
    private void CreatOne()
    {
        int mapNumber = UnityEngine.Random.Range(0, this.maps.Length);
        Map mapData = this.maps[mapNumber].GetComponent<Map>();
        if ((mapData.easy && this.easyCountSave <= 0) || (mapData.medium && this.mediumCountSave <= 0) || (mapData.hard && this.hardCountSave <= 0))
        {
            return;
        }
        if (this.maps[mapNumber].GetComponent<Map>().easy)
        {
            if (this.easyCountSave > 0)
            {
                this.easyCountSave--;
            }
            else
            {
                return;
            }
        }
        if (this.maps[mapNumber].GetComponent<Map>().medium)
        {
            if (this.mediumCountSave > 0)
            {
                this.mediumCountSave--;
            }
            else
            {
                return;
            }
        }
        if (this.maps[mapNumber].GetComponent<Map>().hard)
        {
            if (this.hardCountSave > 0)
            {
                this.hardCountSave--;
            }
            else
            {
                return;
            }
        }
        Vector2 inVec;
        // The first tile is entered from (0,1), so it lands one cell up, at (0,0,130), next to the
        // start tile at the origin.
        if (this.nowIndex == 0)
        {
            inVec = new Vector2(0f, 1f);
        }
        else
        {
            inVec = this.loadmap[this.loadmap.Count - 1].outMapVec;
        }
        this.nowVec += inVec;
        Map map = UnityEngine.Object.Instantiate(this.maps[mapNumber], new Vector3(this.nowVec.x * 130f, 0f, this.nowVec.y * 130f), Quaternion.identity).GetComponent<Map>();
        map.gameObject.name = this.maps[mapNumber].name;
        // Rotating to the entry direction sets outMapVec, which the next call reads as its entry.
        map.ChooseRotateRandom(inVec);
        map.transform.parent = base.transform;
        this.loadmap.Add(map);
        this.mapIndex.Add(this.nowVec);
        // These three entries are what CreatLevel later replays.
        this.mapsName.Add(map.gameObject.name);
        this.mapsPosition.Add(map.transform.position);
        this.mapsAnlge.Add(map.transform.eulerAngles);
        this.nowIndex++;
    }


}
