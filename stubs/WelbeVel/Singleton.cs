// Stand-in for the maker's WelbeVel.Common library (not available): the component singleton its
// services derive from, found in the scene or made once and kept across scene loads.
using UnityEngine;

namespace WelbeVel.Common
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T GetInstance()
		{
			if (instance == null) instance = FindObjectOfType<T>();
			if (instance == null)
			{
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}
