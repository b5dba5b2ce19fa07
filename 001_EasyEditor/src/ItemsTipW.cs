/*
 * Timed reward tip driven by chained DOTween delayed calls. Start waits itemAnimDelay and then
 * runs PlayAnim. PlayAnim starts uiAnimation and waits infoShowDuration before PlayItemAnim, which
 * hides the hideItemTweenName tween and waits itemAnimDuration before PlayItemAnimFinish closes
 * the tip. With the defaults, 0.5 + 4 + 2 = 6.5 seconds pass from Start to close. Subclasses
 * override the virtual steps.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ItemsTipW : milaTor.Widget.Widget {

	public Image[] icons;
	public UiAnimation uiAnimation;
	public float infoShowDuration = 4f;
	public float itemAnimDelay = 0.5f;
	public float itemAnimDuration = 2f;
	public string hideItemTweenName = "Congratulation";

	protected override void Awake(){

	}
	
	protected virtual void Start() {
		DOVirtual.DelayedCall(itemAnimDelay, PlayAnim);
	}

	void OnDestroy(){
		DestroyWidget();
	}

	/// <summary>
	/// targetIcons must not be longer than icons; icons beyond its length keep their current
	/// sprites.
	/// </summary>
	public void SetIcons(params Sprite[] targetIcons){
		for(int i = 0; i < targetIcons.Length; i ++){
			icons[i].sprite = targetIcons[i];
			icons[i].SetNativeSize();
		}
	}
		

	[ContextMenu("PlayAnim")]
	public void PlayAnim(){
		if(uiAnimation != null){
			uiAnimation.StartPlay();
		}
		DOVirtual.DelayedCall(infoShowDuration, ()=>{
			PlayItemAnim();
		});
	}

	protected virtual void PlayItemAnim(){
		if(!string.IsNullOrEmpty(hideItemTweenName)){
			UITween.HideTween(hideItemTweenName);
		}
		DOVirtual.DelayedCall(itemAnimDuration, ()=>{
			PlayItemAnimFinish();
		});
	}

	protected virtual void PlayItemAnimFinish(){
		CloseTip();
	}

	public void CloseTip(){
		// Pops whatever widget is on top of the manager's stack, not this one specifically.
		wSingleton<milaTor.Widget.WidgetManager>.Instance.Pop();
	}

}
