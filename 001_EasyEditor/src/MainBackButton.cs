/*
 * Debounced back button. OnBackAction takes exactly one back step, in priority order: restore
 * cached widgets, pop the top widget, hide the level panel, or load the back scene. After that
 * step it broadcasts SetAllUnchoosed.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class MainBackButton : MonoBehaviour {
	public Button backButton;
	public string backSceneName = "Cover";
	public float clickMinInterval = 1f;
	public float lastClickTime = -1f;

	// Use this for initialization
	void Start () {
		backButton.onClick.AddListener(OnBackClick);
	}

	void Reset(){
		backButton = GetComponent<Button>();
	}

	void OnDestroy(){
		backButton.onClick.RemoveListener(OnBackClick);
	}

	public void OnBackClick(){
		// realtimeSinceStartup ignores timeScale, and the initial -1 lets the first click through.
		// For example, a click at 9.5 s followed by one at 10.2 s gives 0.7 < 1, so the second
		// click is ignored.
		if(Time.realtimeSinceStartup - lastClickTime < clickMinInterval){
			Debug.LogError("Ignore Double Click");
			return;
		}
		lastClickTime = Time.realtimeSinceStartup;
		OnBackAction(this, backSceneName);
	}

	public static bool OnBackAction(Component aSender, string backSceneName = "Cover"){
		bool triggerBack = false;
		// With its default argument this only checks for a pending restore: a cache must exist and
		// the stack must be empty.
		if(WidgetPopAndCacheButton.CheckPushCacheWidgets()){
			WidgetPopAndCacheButton.PushCacheWidgets();
			triggerBack = true;
		}else if(WidgetManager.Instance.nowStackSize >= 1){
			WidgetManager.Instance.Pop();
			triggerBack = true;
		}else if(LevelAndScenePanelControl.instance.isShow){
			LevelAndScenePanelControl.instance.Hide();
		}else if(!string.IsNullOrEmpty(backSceneName)){
			Loading.LoadScene(backSceneName, "Loading");
			triggerBack = true;
		}
		NotificationCenter.DefaultCenter.PostNotification(aSender, "SetAllUnchoosed");
		return triggerBack;
	}
}
