using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget{
	/// <summary>
	/// The panel stack. Push makes the panel from the Resources prefab named like its WidgetName key
	/// (keep the enum's spelling) under the UI root, and returns it at once. The top bar and other
	/// scene widgets are not on the stack.
	/// </summary>
	public class WidgetManager : wSingleton<WidgetManager> {

		/// <summary>
		/// Parent of the pushed panels: the scene's Canvas (never FadeEffect's, kept across scenes),
		/// else this object.
		/// </summary>
		Transform uiRoot;

		class Entry{
			public Widget widget;
			public bool lastActive;
		}

		/// <summary>
		/// Bottom first; the last entry is the top.
		/// </summary>
		readonly List<Entry> stack = new List<Entry>();

		public int nowStackSize{
			get{
				return stack.Count;
			}
		}

		Transform Root{
			get{
				if(uiRoot == null){
					Canvas canvas = System.Array.Find(FindObjectsOfType<Canvas>(), c => c.GetComponent<FadeEffect>() == null);
					uiRoot = canvas != null ? canvas.transform : transform;
				}
				return uiRoot;
			}
		}

		/// <summary>
		/// Pushes the panel id on top. The previous top stays shown if lastActive, otherwise it is
		/// hidden (with its hide tweens if isPlayHideTween), and its interactable becomes
		/// lastInteractive. firstChild puts the new panel first among its siblings (drawn behind),
		/// else last. Returns null when no prefab has that name.
		/// </summary>
		public Widget Push(WidgetName id, bool isPlayHideTween = true, bool lastActive = false, bool lastInteractive = false, bool firstChild = false, bool isPlayShowTween = true){
			GameObject prefab = Resources.Load<GameObject>(id.ToString());
			if(prefab == null || prefab.GetComponent<Widget>() == null){
				Debug.LogError("No widget prefab in Resources named " + id);
				return null;
			}
			Widget last = GetTopWidget();
			if(last != null){
				last.CanvasGroup.interactable = lastInteractive;
				if(!lastActive){
					last.Hide(isPlayHideTween);
				}
			}
			GameObject obj = Instantiate(prefab, Root, false);
			obj.name = id.ToString();
			Widget widget = obj.GetComponent<Widget>();
			widget.Id = id;
			stack.Add(new Entry{ widget = widget, lastActive = lastActive });
			if(firstChild){
				obj.transform.SetAsFirstSibling();
			}else{
				obj.transform.SetAsLastSibling();
			}
			widget.Show(isPlayShowTween);
			return widget;
		}

		/// <summary>
		/// Pushes each entry in list order, so a bottom-first list rebuilds the stack as it was.
		/// </summary>
		public void PushWidgets(List<WidgetPushData> list){
			foreach(WidgetPushData data in list.ToArray()){
				Push(data.id, data.isPlayHideTween, data.lastActive, data.lastInteractive, data.firstChild, data.isPlayShowTween);
			}
		}

		/// <summary>
		/// Removes the top panel at once, raises its OnHide, hides it (with its hide tweens if
		/// isPlayHideTween) and destroys it; the panel below is shown and interactable again.
		/// </summary>
		public void Pop(bool isPlayHideTween = true){
			if(stack.Count > 0){
				Remove(stack.Count - 1, isPlayHideTween);
			}
		}

		/// <summary>
		/// For a panel that has already hidden itself: it leaves the stack as a pop without tweens.
		/// </summary>
		public void SetPopOver(WidgetName id){
			int index = stack.FindLastIndex(e => e.widget != null && e.widget.Id == id);
			if(index >= 0){
				Remove(index, false);
			}
		}

		void Remove(int index, bool isPlayHideTween){
			Entry entry = stack[index];
			stack.RemoveAt(index);
			if(entry.widget != null){
				Widget widget = entry.widget;
				widget.Hide(isPlayHideTween, () => {
					if(widget != null){
						Destroy(widget.gameObject);
					}
				});
			}
			if(index == stack.Count && index > 0){
				Widget under = stack[index - 1].widget;
				if(under != null){
					under.CanvasGroup.interactable = true;
					if(!entry.lastActive){
						under.Show(isPlayHideTween);
					}
				}
			}
		}

		/// <summary>
		/// Takes a destroyed panel off the stack (Widget.DestroyWidget).
		/// </summary>
		internal void Forget(Widget widget){
			stack.RemoveAll(e => e.widget == widget);
		}

		public Widget GetTopWidget(){
			return GetWidget(0);
		}

		/// <summary>
		/// 0 is the top; null when out of range.
		/// </summary>
		public Widget GetWidget(int indexFromTop){
			int index = stack.Count - 1 - indexFromTop;
			return index >= 0 && index < stack.Count ? stack[index].widget : null;
		}

		/// <summary>
		/// The uppermost stacked panel with that key, or null.
		/// </summary>
		public Widget GetWidget(WidgetName id){
			Entry entry = stack.FindLast(e => e.widget != null && e.widget.Id == id);
			return entry != null ? entry.widget : null;
		}

		public bool CheckTopWidget(WidgetName id){
			return nowStackSize > 0 && GetTopWidget().Id == id;
		}
	}
}
