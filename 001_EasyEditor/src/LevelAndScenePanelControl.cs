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

	/// <summary>
	/// The panel's root; left empty, this GameObject.
	/// </summary>
	public GameObject panel;
	public bool isShow;

	void Awake(){
		instance = this;
	}

	public void Hide(){
		isShow = false;
		(panel != null ? panel : gameObject).SetActive(false);
	}
}
