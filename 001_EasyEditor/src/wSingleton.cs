using UnityEngine;

/// <summary>
/// One component of type T per world: Instance finds the one in the scene, or makes it on a new
/// GameObject named after the type.
/// </summary>
public class wSingleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance{
		get{
			if(instance == null){
				instance = FindObjectOfType<T>();
				if(instance == null){
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// True when the instance exists, without making one (for use while objects are destroyed).
	/// </summary>
	public static bool HasInstance{
		get{
			return instance != null;
		}
	}
}
