/*
 * Settings panel widget; OnHide plays the hide tween named SettingButton.
 */
using UnityEngine;

public class SettingPanelW : milaTor.Widget.Widget {

	protected override void Awake(){

	}

	void OnDestroy(){
		DestroyWidget();
	}

	public void OnShow() {}
		

	public void OnHide(){
		UITween.HideTween("SettingButton");
	}

}
