/*
 * Toggle button for a single widget. A click pops the stack when widgetData.id is the top widget;
 * otherwise it pushes widgetData with its stored flags. Reset fills button from the same object in
 * the editor.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;

public class WidgetButton : MonoBehaviour {

	public Button button; 
	/// <summary>
	/// Defaults to DailyPanel with the hide tween enabled.
	/// </summary>
	public WidgetPushData widgetData = new WidgetPushData(milaTor.Widget.WidgetName.DailyPanel, true);

	public void Reset(){
		this.button = this.gameObject.GetComponent<Button>();
	}

	void Start(){
		this.button.onClick.AddListener(OnButtonClick);
	}
	
	void Update () {
	}

	public void OnButtonClick(){
		if(CheckTopWidget(widgetData.id)){
			OnPopClick();
		}else{
			OnPushClick();
		}
	}

	public static bool CheckTopWidget(milaTor.Widget.WidgetName id){
		return WidgetManager.Instance.CheckTopWidget(id);
	}

	public void OnPushClick(){
		widgetData.Push();
	}

	public void OnPopClick(){
		// Guarded so an empty stack is never popped.
		if (WidgetManager.Instance.nowStackSize >= 1) {
			WidgetManager.Instance.Pop();
		}
	}
}
