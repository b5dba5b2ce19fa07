using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a list of buttons from one template: count copies under parent, in order, so the
/// caller can fill copy i from data entry i.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
	// The template is usually an inactive child that only serves as the model; each copy is
	// switched on.
	public GameObject item;
	public Transform parent;

	public List<GameObject> MakeList(int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(item);
			obj.name = item.name + i;
			obj.transform.SetParent(parent, false);
			obj.SetActive(true);
			list.Add(obj);
		}
		return list;
	}
}
