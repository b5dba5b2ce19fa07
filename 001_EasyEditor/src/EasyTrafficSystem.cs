/*
 * Runs the NPC traffic. Awake stores the instance in the static single, limits what the
 * CarCreatTrigger layer collides with, and links nearby traffic points. CreatCar then spawns cars
 * at points that ask for them. canUse turns true only in Start, so earlier requests are dropped.
 * FreashPoint only stores a position and an angle.
 */
using UnityEngine;
using System.Collections.Generic;

public class EasyTrafficSystem : MonoBehaviour
{

	public GameObject[]cars;
	public List<NpcCar> npcList;
	//道路的最近创建距离
	public float creatPointDistance=10f;
	//生成最大NPC数量
	public int maxNpc=10;

	public bool canUse;

	public Vector3 oldCarPosition;
	public Vector3 oldCarAngle;
	
	public static EasyTrafficSystem single;

	void Awake ()
	{
		single = this;
		SetLayerCollion ();
		CreatPoints ();
	}

	void Start ()
	{
		SetCanUse ();
	}
	void SetLayerCollion ()
	{
		// Layers 8 to 31 are the user layers. Every named one except CarCreatTrigger and NpcCar
		// ignores CarCreatTrigger, so among user layers only those two still collide with it.
		int layerA = LayerMask.NameToLayer ("CarCreatTrigger");
		for (int i = 8; i <= 31; i++) {
			string layerName = LayerMask.LayerToName (i);
			if (layerName.Length > 0 && layerName != "CarCreatTrigger" && layerName != "NpcCar") {
				Physics.IgnoreLayerCollision (layerA, i, true);
			}
		}
	}
	void SetCanUse ()
	{
		canUse = true;
	}

	public void ClearCars ()
	{
		for (int i = 0; i < npcList.Count; i++) {
			if (npcList [i] != null) {
				Destroy (npcList [i].gameObject);
			}		
		}
		npcList = new List<NpcCar> ();

	}
	void SetAllRoadNoActive ()
	{

	}
	void ClearPoints ()
	{

	}


	[ContextMenu("CreatPoint")]
	void CreatPoints ()
	{
		TrafficInfoPoint[] allPoints = FindObjectsOfType<TrafficInfoPoint> ();
		List<TrafficInfoPoint> spanPoints = new List<TrafficInfoPoint> ();
		//找出所有out点
		List<TrafficInfoPoint> outPoints = new List<TrafficInfoPoint> ();
		for (int i = 0; i < allPoints.Length; i++) {
			if (allPoints [i].isIn) {
				outPoints.Add (allPoints [i]);
			} else {
				spanPoints.Add (allPoints [i]);
			}
		}
		//测试Out点到最近原点的距离
		for (int i = 0; i < spanPoints.Count; i++) {
			for (int j = 0; j < outPoints.Count; j++) {
				// Each spanPoints entry within 0.8 units of an outPoints entry is moved onto it
				// and linked as its nextTrafficPoint. If several are in range, the last one
				// checked wins.
				if (Vector3.Distance (spanPoints [i].transform.position, outPoints [j].transform.position) < 0.8f) {
					spanPoints [i].transform.position = outPoints [j].transform.position;
					spanPoints [i].nextTrafficPoint = outPoints [j];
				}
			}
		}

	}
	//刷新生成点位置(出租点位置)
	public void FreashPoint (Vector3 targetPosition, Vector3 targetAngle)
	{
		oldCarPosition = targetPosition;
		oldCarAngle = targetAngle;	
	}
	//在道路网生成一个小车
	public void CreatCar (TrafficInfoPoint creatPoint)
	{
		if (!canUse)
			return;
		// Random.Range(0,100) returns 0 to 99, so about 89 of every 100 requests pass this check.
		if(Random.Range(0,100)>10){
		//删除所有NULL数据
		for (int i = 0; i < npcList.Count; i++) {
			if (npcList [i] == null) {
				npcList.RemoveAt (i);
				// Steps back so the entry shifted into index i is checked too.
				i--;
			}
		}
		// Destroyed cars were pruned above, so only live cars count toward maxNpc.
		if (npcList.Count < maxNpc) {
			//创建一个小车
			GameObject nowCar = Instantiate (cars [Random.Range (0, cars.Length)]);
			nowCar.transform.position = creatPoint.transform.position;
			nowCar.transform.forward = creatPoint.transform.forward;
			nowCar.GetComponent<NpcCar> ().target = creatPoint;

			npcList.Add (nowCar.GetComponent<NpcCar> ());
		}
		}
	}



	void Update ()
	{

	}
}
