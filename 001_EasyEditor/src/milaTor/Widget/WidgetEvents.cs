/*
 * Serializable widget types: a parameterless UnityEvent subclass that can appear in the inspector,
 * and WidgetPushData, which bundles a widget id with its push flags. Push replays those flags in a
 * single WidgetManager.Push call.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace milaTor.Widget{
	[Serializable]
	public class WidgetEvent : UnityEvent
	{
	} 

	[Serializable]
	public class WidgetPushData{
		public WidgetName id;
		public bool lastActive;
		public bool lastInteractive;
		public bool firstChild;
		public WidgetPushData widgetData;
		public bool isPlayHideTween = true;
		public bool isPlayShowTween = true;

		/// <summary>
		/// isPlayHideTween is the second parameter, ahead of lastActive, so new WidgetPushData(id,
		/// false, true, ...) turns the hide tween off and lastActive on.
		/// </summary>
		public WidgetPushData(WidgetName id = milaTor.Widget.WidgetName.DailyPanel, bool isPlayHideTween = true, bool lastActive = false, bool lastInteractive = false, bool firstChild = false, bool isPlayShowTween = true){
			this.id = id;
			this.isPlayHideTween = isPlayHideTween;
			this.lastActive = lastActive;
			this.lastInteractive = lastInteractive;
			this.firstChild = firstChild;
			this.isPlayShowTween = isPlayShowTween;
		}

		public Widget Push(){
			return WidgetManager.Instance.Push(id, isPlayHideTween, lastActive, lastInteractive, firstChild, isPlayShowTween);
		}

		public override string ToString(){
			// Prints the id and four flags; isPlayShowTween is not included.
			return String.Format("{0}, {1}, {2}, {3}, {4}", id, isPlayHideTween, lastActive, lastInteractive, firstChild);
		}

	}

}
