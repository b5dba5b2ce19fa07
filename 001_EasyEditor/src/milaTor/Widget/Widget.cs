using System;
using UnityEngine;

namespace milaTor.Widget{
	/// <summary>
	/// A panel of the WidgetManager stack. Subclasses may skip the base Awake, so everything here is
	/// set up lazily.
	/// </summary>
	public class Widget : MonoBehaviour {

		/// <summary>
		/// The key the panel was pushed with; the manager sets it on push.
		/// </summary>
		public WidgetName Id;

		/// <summary>
		/// Raised when the panel is hidden by a push over it, popped or marked as popped.
		/// </summary>
		public WidgetEvent OnHide = new WidgetEvent();

		CanvasGroup canvasGroup;

		/// <summary>
		/// The end of the hide still running; Show drops it, so a panel shown again stays shown.
		/// </summary>
		Action hiding;

		/// <summary>
		/// The panel's CanvasGroup, added when missing; the manager sets its interactable.
		/// </summary>
		public CanvasGroup CanvasGroup{
			get{
				if(canvasGroup == null){
					canvasGroup = GetComponent<CanvasGroup>();
					if(canvasGroup == null){
						canvasGroup = gameObject.AddComponent<CanvasGroup>();
					}
				}
				return canvasGroup;
			}
		}

		protected virtual void Awake(){
		}

		/// <summary>
		/// Called from the subclasses' OnDestroy: a panel destroyed by other means leaves the stack.
		/// </summary>
		protected void DestroyWidget(){
			if(WidgetManager.HasInstance){
				WidgetManager.Instance.Forget(this);
			}
		}

		/// <summary>
		/// Shows the panel, playing the show tweens on its own GameObject or jumping to their end.
		/// </summary>
		internal void Show(bool isPlayShowTween){
			hiding = null;
			gameObject.SetActive(true);
			foreach(UITween tween in GetComponents<UITween>()){
				if(isPlayShowTween){
					tween.Show();
				}else{
					tween.SetTarget();
				}
			}
		}

		/// <summary>
		/// Raises OnHide and hides the panel: with the hide tweens of its own GameObject, the panel
		/// turns off once the last of them ends; without tweens at once. Then done runs.
		/// </summary>
		internal void Hide(bool isPlayHideTween, Action done = null){
			OnHide.Invoke();
			UITween[] tweens = isPlayHideTween ? GetComponents<UITween>() : new UITween[0];
			int left = tweens.Length;
			Action over = null;
			over = () => {
				if(hiding == over && --left <= 0){
					hiding = null;
					if(this != null){
						gameObject.SetActive(false);
					}
					if(done != null){
						done();
					}
				}
			};
			hiding = over;
			if(left == 0){
				over();
			}
			foreach(UITween tween in tweens){
				tween.PerformOnHideTweens(over);
			}
		}
	}
}
