/*
 * Manages the passengers at a bus stop. Start destroys three or four random ones. Once ParkOK
 * gives it a BusRoadInfo, the others walk to its points, one every two seconds. When every
 * passenger is inactive, it destroys its parent and posts BusPeopleGoInOver.
 */
using UnityEngine;
using System.Collections.Generic;

//任务成功后公交站公交下来人物
public class BusParkMission : MonoBehaviour
{
	public List<DancePeople>list;
	//目标公交
	public BusRoadInfo info;
	//第几零散客
	int nowindex;
	bool detect;
	void Start ()
	{
		int value=Random.Range (3, 5);
		for(int i=0;i<value;i++){
			int randomindex=Random.Range(0,list.Count);
			Destroy(list[randomindex].gameObject);
			list.RemoveAt(randomindex);
		}
	}

	void ParkOK(GameObject obj){
		detect = true;
		info = obj.GetComponent<BusRoadInfo> ();
		list [nowindex].WalkToTarget (info.list);
		UITween.ShowTween ("OpenBusDoor");
		Invoke ("NextPeople", 2);
		// Zero scale hides the object while its Update and pending invokes keep running.
		transform.localScale=Vector3.zero;
	}

	void NextPeople(){
		nowindex++;
		if(nowindex<list.Count){
			list [nowindex].WalkToTarget (info.list);
			Invoke ("NextPeople", 2);
		}
	}
	void Update(){
		if (!detect)
			return;
		for (int i = 0; i < list.Count; i++) {
			if(list[i].gameObject.activeSelf){
				return;
			}
		}
		Destroy (transform.parent.gameObject);
		UITween.HideTween ("OpenBusDoor2");
		NotificationCenter.DefaultCenter.PostNotification(this,"BusPeopleGoInOver");
	}
}
