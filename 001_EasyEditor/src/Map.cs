/*
 * A road tile. In play it hides the scene-specific children "0" to "3" that don't match
 * SceneChanger.index and static-batches itself shortly after. During random building,
 * ChooseRotateRandom turns the tile to fit the direction it is entered from and records where it
 * leads out. Each MapData row lists, for one entry direction, the allowed exits and their matching
 * yaw angles.
 */
using UnityEngine;
using System;

/// <summary>
/// 该物体是地图组件，用于检测该物体应该连接的下一个地图，并随机旋转它
/// </summary>
public class Map : MonoBehaviour
{
    public bool easy;  //简单的
    public bool medium;//中等
    public bool hard;  //困难
    private Renderer[] list; //需要设置开关
    public MapData[] mapDatas;  //记录就像人出口往哪些方向法转
    [HideInInspector]public bool is90; //地图是否是旋转90度的
    [HideInInspector]
    public Vector2 outMapVec; //标记出口方向

    void Awake(){  //优化性能用的，通过这个属性与下一个属性的连接,将地图合并，就会减少draw call数量
        list = transform.GetComponentsInChildren<Renderer>();  
        // The 0.1 s delay lets this frame's Start calls, including the child hiding below, run
        // before the children are combined.
        Invoke("BatchObj",0.1f);
    }
	
    void Start(){
        // Only "0" is checked for existence; the other three are looked up without a check.
        if(transform.FindChild("0")==null) return;
        if(SceneChanger.index!=0) //根据场景
            transform.FindChild("0").gameObject.SetActive(false);
        if(SceneChanger.index!=1)
            transform.FindChild("1").gameObject.SetActive(false);
        if(SceneChanger.index!=2)
            transform.FindChild("2").gameObject.SetActive(false);
        if(SceneChanger.index!=3)
            transform.FindChild("3").gameObject.SetActive(false);
    }

    void BatchObj(){
        StaticBatchingUtility.Combine(gameObject);
    }

    void SetDisVisibal(){
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled=false;
        }

    }

    void SetVisibal(){
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled=true;
        }
    }


    public void ChooseRotateRandom(Vector2 mapVec){
        // The tables come from the 0Road or 90Road resource prefab, chosen by is90, and replace
        // this tile's own array.
        if (!is90)
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        else
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        for (int i = 0; i < mapDatas.Length; i++)
        {
            // Example: entered with (0,1), a row whose inMap is (0,1), with outRotate {0,90} and
            // outMap {(0,1),(1,0)}, picks one pair; with no matching row the tile keeps its
            // rotation and outMapVec.
            if(mapDatas[i].inMap==mapVec){
                int traget = UnityEngine.Random.Range(0,mapDatas[i].outMap.Length);
                transform.eulerAngles = new Vector3(0,mapDatas[i].outRotate[traget],0);
                outMapVec = mapDatas[i].outMap[traget];
                return;
            }
        }
    }
}
[Serializable]
public class MapData{  //地图数据
    public Vector2 inMap; //入口
    public float[] outRotate; //出口旋转度
    public Vector2[] outMap; //出口方向
}
