/*
 * Picks one child as the trash variant. AddTrashTypes lists the direct children, and SetTrashType
 * wraps targetIndex by their count, so 7 with 3 types picks 1.
 */
using UnityEngine;
using System.Collections.Generic;

//垃圾随机
public class TrashRandom : MonoBehaviour
{
	public int randomIndex=0;
	public List<GameObject> trashTypes;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	[ContextMenu("AddTrashTypes")]
	public void AddTrashTypes(){
		trashTypes.Clear ();
		for (int i = 0; i < transform.childCount; i++) {
			trashTypes.Add(transform.GetChild(i).gameObject);		
		}
	}

	public void SetTrashType (int targetIndex)
	{
		if (trashTypes.Count == 0) {
			return;
		}
		randomIndex = targetIndex % trashTypes.Count;
		
		for (int i = trashTypes.Count-1; i >=0; i--) {
			if (i == randomIndex) {
				//如果是工厂的话，只用激活
				if (transform.parent.name.Contains ("Factory")) {
					trashTypes [i].SetActive (true);
				} else {
					GameObject hideObj = Instantiate (trashTypes [i], trashTypes [i].transform.position, trashTypes [i].transform.rotation);
					hideObj.transform.parent = null;
					hideObj.gameObject.SetActive (true);
				}
				
			}
		}
	}
}
