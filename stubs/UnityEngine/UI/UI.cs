// Stand-in for UnityEngine.UI (engine not available): graphics hold their values, selectables
// their state; Button and Toggle raise their events as Unity's do. Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
}

namespace UnityEngine.EventSystems
{
	public partial class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public partial class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual void SetNativeSize() { }
	}

	public partial class MaskableGraphic : Graphic
	{
	}

	public partial class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public override void SetNativeSize()
		{
			var s = overrideSprite ?? sprite;
			// Only sizeDelta is set, to the sprite's rect in pixels. Unity's Image first sets
			// anchorMax to anchorMin and divides the size by its pixels per unit.
			if (s != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public partial class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get; set; } = 14;
	}

	public partial class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		public virtual bool IsInteractable() { return m_Interactable; }
	}

	public partial class Button : Selectable, IPointerClickHandler, IEventSystemHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// eventData is ignored, so any call raises onClick. Unity's Button reacts only to the
			// left pointer button.
			if (IsActive() && IsInteractable()) m_OnClick.Invoke();
		}
	}

	public partial class Toggle : Selectable, IPointerClickHandler, IEventSystemHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		public Graphic graphic;
		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleGroup m_Group;
		public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
		void Set(bool value, bool notify)
		{
			if (m_IsOn == value) return;
			if (m_Group != null && !value && !m_Group.CanSwitchOff && m_Group.ActiveToggle() == this) return;
			m_IsOn = value;
			if (value && m_Group != null) m_Group.NotifyToggleOn(this);
			// The check graphic is switched on or off here. Unity's Toggle leaves it enabled and
			// fades its alpha instead.
			if (graphic != null) graphic.enabled = value;
			if (notify) onValueChanged.Invoke(value);
		}
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) isOn = !isOn;
		}
	}

	public partial class ToggleGroup : UIBehaviour
	{
		public bool allowSwitchOff { get; set; }
		readonly System.Collections.Generic.List<Toggle> toggles = new System.Collections.Generic.List<Toggle>();
		internal Toggle ActiveToggle() { return toggles.Find(t => t != null && t.isOn); }
		internal void NotifyToggleOn(Toggle toggle)
		{
			if (!toggles.Contains(toggle)) toggles.Add(toggle);
			foreach (var t in toggles.ToArray()) if (t != null && t != toggle && t.isOn) { allowSwitchOffOnce = true; t.isOn = false; allowSwitchOffOnce = false; }
		}
		bool allowSwitchOffOnce;
		internal bool CanSwitchOff { get { return allowSwitchOff || allowSwitchOffOnce; } }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public class BaseEventData
	{
		public BaseEventData() { }
	}
	public class PointerEventData : BaseEventData
	{
		public PointerEventData() { }
		public Vector2 delta { get; set; }
		public bool dragging { get; set; }
	}
}
