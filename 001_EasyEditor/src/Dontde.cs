/*
 * Keeps its object across scene loads and has a context-menu action that deletes every object
 * named "Tree", one at a time.
 */
using UnityEngine;

public class Dontde : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	[ContextMenu("fgfgd")]
	void DestroyAllTrees()
	{
		while (GameObject.Find("Tree"))
		{
			DestroyImmediate(GameObject.Find("Tree"));
		}
	}
}
