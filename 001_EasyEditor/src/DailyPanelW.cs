/*
 * Panel widget with an empty Awake; its only behavior is calling DestroyWidget when destroyed.
 */
using UnityEngine;

public class DailyPanelW : milaTor.Widget.Widget {

	protected override void Awake(){

	}

	void Start() {
	}

	void OnDestroy(){
		DestroyWidget();
	}

}
