/*
 * On Awake, spawns replaceObj at this object's position and rotation under the same parent, then
 * destroys this object.
 */
using UnityEngine;

public class Replace : MonoBehaviour
{
	public GameObject replaceObj;
	void Awake()
	{
		Debug.Log("xdcfds");
		GameObject s = Instantiate(replaceObj, transform.position, transform.rotation);
		s.transform.parent = transform.parent;
		Destroy(gameObject);
	}
}
