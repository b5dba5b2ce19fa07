using UnityEngine;

/// <summary>
/// The menu's level and map panel. The back button hides it while it is shown, before it would
/// leave the scene.
/// </summary>
public class LevelAndScenePanelControl : MonoBehaviour {

	/// <summary>
	/// Set in Awake; the back button reads it.
	/// </summary>
	public static LevelAndScenePanelControl instance;

	public bool isShow;

	void Awake(){
		instance = this;
	}

	void OnEnable(){
		isShow = true;
	}

	void OnDisable(){
		isShow = false;
	}

	public void Hide(){
		isShow = false;
		gameObject.SetActive(false);
	}
}
