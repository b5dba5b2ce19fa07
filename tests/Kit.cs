using UnityEngine;

// What a scene holds, built the way the tests' scenes need it.
static class Kit
{
	internal static T Make<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}
}
