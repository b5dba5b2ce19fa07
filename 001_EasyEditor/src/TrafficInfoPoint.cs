/*
 * A node of the traffic graph, linked on by nextTrafficPoint and connnetPoints. Start puts it on
 * the CarCreatTrigger layer and gives spawnable non-isIn points a trigger sphere. While no NpcCar
 * is recorded inside, an object named CarMainTrigger entering asks EasyTrafficSystem for a car
 * here. Entering a ParkCube passes this point's pose to FreashPoint.
 */
using UnityEngine;
using System.Collections.Generic;


public class TrafficInfoPoint : MonoBehaviour
{

	//下一个绑定节点
	public TrafficInfoPoint nextTrafficPoint;
	//连接的交点
	public TrafficInfoPoint[]connnetPoints;
	public int index;

	//绘制
	public static bool drawGizmos=false;

	//云开始点
	public bool isIn = true;
	//是否能生成NPC，因为会有一些会卡在墙里面的NPC影响美观
	public bool canCreat = true;
	//占有的车
	public List<GameObject> occupyCars=new List<GameObject>();
	void Start ()
	{
		gameObject.layer=LayerMask.NameToLayer("CarCreatTrigger");
		if (!isIn&&canCreat) {
			gameObject.AddComponent<SphereCollider> ().isTrigger = true;
		}
	}

	[ContextMenu("AddNewOne")]
	void AddNextTrafficPoint(){
		// Spawns a linked copy at the same pose. The new point is not isIn, while this one becomes
		// isIn and points to the copy.
		GameObject creatObj=(GameObject)Instantiate(Resources.Load("TrafficInfoPoint"),transform.position,transform.rotation);
		creatObj.transform.parent=transform.parent;
		creatObj.GetComponent<TrafficInfoPoint>().isIn=false;
		isIn=true;
		nextTrafficPoint=creatObj.GetComponent<TrafficInfoPoint>();
		creatObj.name="TrafficInfoPoint";
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer ("NpcCar")) {
			if (occupyCars.Contains (other.gameObject)) {
				occupyCars.Remove (other.gameObject);
			}
		}
	}
	/// <summary>
	/// Destroyed cars compare equal to null and are removed. i-- rechecks the entry that shifts
	/// into place.
	/// </summary>
	void ClearEmpty(){
		for(int i=0;i<occupyCars.Count;i++){
			if(occupyCars[i]==null){
				occupyCars.RemoveAt(i);
				i--;
			}
		}
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer ("NpcCar")) {
			if (!occupyCars.Contains (other.gameObject)) {
				occupyCars.Add(other.gameObject);
			}
		}
		//如果触碰到汽车
		if (other.gameObject.name == "CarMainTrigger") {
			ClearEmpty ();
			//检查有没有被车占用
			if (occupyCars.Count == 0) {

				EasyTrafficSystem.single.CreatCar (this); 
			}
		}

		//检测出租点
		if (other.gameObject.name == "ParkCube") {
			//检测出租点方向（出租点扫描到的射线方向的反方向为生产点，假设生成点的正面不变，只改变方向）
			if (transform.InverseTransformDirection (other.transform.forward).z > 0) {
				EasyTrafficSystem.single.FreashPoint (transform.position, transform.eulerAngles); 
			} else {
				transform.Rotate (0, 180, 0); 
				EasyTrafficSystem.single.FreashPoint (transform.position, transform.eulerAngles);
				transform.Rotate (0, 180, 0);
			}
		}
	}
	#region

	void OnDrawGizmos ()
	{
		// Drawn only when the static drawGizmos is set: yellow for isIn, red otherwise, and blue
		// lines to the next point.
		if (drawGizmos) {
		if (isIn) {
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere (transform.position, 0.5f);
		} else {
			Gizmos.color = Color.red;
			Gizmos.DrawSphere (transform.position, 0.5f);
		}

		if (nextTrafficPoint!=null) {
			Gizmos.color = Color.blue;
			Gizmos.DrawLine (transform.position, nextTrafficPoint.transform.position);
		}
		if (connnetPoints.Length>0) {
			for(int i=0;i<connnetPoints.Length;i++){
			Gizmos.color = Color.yellow;
				Gizmos.DrawLine (transform.position, connnetPoints[i].transform.position);
			}
		}
		}
	}

	#endregion
}
