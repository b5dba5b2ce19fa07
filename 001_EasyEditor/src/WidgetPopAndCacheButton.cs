/*
 * Saves and restores the whole widget stack through a static cache shared by every instance and by
 * MainBackButton. CacheWidgets pops the stack top-down and inserts each record at index 0, so the
 * list runs bottom to top. PushCacheWidgets pushes the list back in one call and then clears it.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;
using System.Collections.Generic;

public class WidgetPopAndCacheButton : MonoBehaviour {
	static List<WidgetPushData> cacheWidgets = new List<WidgetPushData>();
	public Button button;

	public static int cacheWidgetCount{
		get{
			return cacheWidgets.Count;
		}
	}

	public void Reset(){
		this.button = this.gameObject.GetComponent<Button>();
	}

	void Start(){
		this.button.onClick.AddListener(OnButtonClick);
	}

	public void OnButtonClick(){
		if(cacheWidgetCount == 0){
			CacheWidgets();
		}
		else{
			CheckPushCacheWidgets(true);
		}
	}

	public static bool CheckPushCacheWidgets(bool pushCache = false){
		// The return value reports a pending restore only when the stack is empty, while
		// pushCache=true pushes the cache whatever the stack holds.
		bool isPushing = (cacheWidgets.Count > 0) && (WidgetManager.Instance.nowStackSize == 0);
		if(pushCache){
			PushCacheWidgets();
		}
		return isPushing;
	}

	public static void PushCacheWidgets(){
		WidgetManager.Instance.PushWidgets(cacheWidgets);
		cacheWidgets.Clear();
	}
	public static void CacheWidgets(){
		if (cacheWidgets.Count > 0) {
			// Only logs, then keeps caching, so new records are inserted ahead of the existing
			// ones.
			Debug.LogError("Already Cache widgets before, Please push it before cache widgets again");
		}
		while(WidgetManager.Instance.nowStackSize >= 1){
			milaTor.Widget.Widget topWidget = WidgetManager.Instance.GetTopWidget();
			milaTor.Widget.Widget underTopWidget = WidgetManager.Instance.GetWidget(1);
			// Records no hide tween, lastActive true, lastInteractive from the widget below (false
			// if none), and firstChild when at sibling index 0. For a stack A,B with B on top, B
			// is recorded first, then A inserted before it, giving [A,B].
			WidgetPushData constructData = new WidgetPushData(topWidget.Id, false, true, underTopWidget != null ? underTopWidget.CanvasGroup.interactable : false, topWidget.transform.GetSiblingIndex() == 0);
			cacheWidgets.Insert(0, constructData);
			WidgetManager.Instance.Pop(false);
		}
	}
}
