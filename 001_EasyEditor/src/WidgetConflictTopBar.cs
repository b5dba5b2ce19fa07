/*
 * Widget that adapts its layout once, in Awake, to whether the top bar exists. With
 * TopBarW.instance set, it lowers the panel's top edge, hides closeButton, shows itemWithTopbar
 * and hides itemsWithoutTopbar; without it, the reverse. The ToggleOjectActive helpers skip null
 * entries and call SetActive only when the state would change.
 */
using UnityEngine;
using System.Collections.Generic;

public class WidgetConflictTopBar : milaTor.Widget.Widget {

	public RectTransform panelRootAdjustTopAnchor;
	public GameObject closeButton;
	public float topBarTopAdjustValue = -80f;
	public List<GameObject> itemWithTopbar = new List<GameObject>();
	public List<GameObject> itemsWithoutTopbar = new List<GameObject>();

	protected override void Awake(){
		base.Awake();
		// Evaluated only once, so a top bar created after this Awake does not change the layout.
		bool showTopBar = TopBarW.instance != null;
		if(panelRootAdjustTopAnchor != null){
			
			if(showTopBar){
				// offsetMax.y of -80 puts the top edge 80 units below its anchor; x is reset to 0
				// in both branches.
				panelRootAdjustTopAnchor.offsetMax = new Vector2(0, topBarTopAdjustValue);
			}else{
				panelRootAdjustTopAnchor.offsetMax = new Vector2(0, 0);	
			}
		}
		ToggleOjectActive(closeButton, !showTopBar);
		ToggleOjectActive(itemWithTopbar, showTopBar);
		ToggleOjectActive(itemsWithoutTopbar, !showTopBar);
	}

	/// <summary>
	/// Component overloads toggle each component's GameObject; the GameObject overloads below
	/// handle the panel's own lists.
	/// </summary>
	public static void ToggleOjectActive<T>(List<T> list, bool flag) where T: Component{
		if (list == null) {
			return;
		}
		for(int i = 0; i < list.Count; i ++){
			ToggleOjectActive(list[i], flag);
		}
	}

	public static void ToggleOjectActive<T>(T obj, bool flag) where T: Component{
		if (obj != null) {
			if (obj.gameObject.activeSelf != flag) {
				obj.gameObject.SetActive (flag);
			}
		}
	}

	public static void ToggleOjectActive(List<GameObject> list, bool flag){
		if (list == null) {
			return;
		}
		for(int i = 0; i < list.Count; i ++){
			ToggleOjectActive(list[i], flag);
		}
	}

	public static void ToggleOjectActive(GameObject obj, bool flag){
		if (obj != null) {
			if (obj.activeSelf != flag) {
				obj.SetActive (flag);
			}
		}
	}

}
