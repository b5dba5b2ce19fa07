/*
 * Turns drag gestures on a RectTransform into a paged list. OnDrag moves the content by the
 * pointer delta and works out the current page from how far the content sits from its rest
 * position. OnEndDrag may step one page on a fast flick and then reports the page. Update eases
 * the content to that page's slot whenever no drag is in progress. OnPointerDown must run before
 * OnEndDrag, because the page it records decides whether a flick counts. Pages are laid out at
 * pageDistance intervals toward negative x or y from the position cached in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CarButtonDrag : PageSelect, IPointerUpHandler, IEventSystemHandler, IDragHandler, IEndDragHandler, IPointerDownHandler {
	public bool draging = false;
	public RectTransform rectTransfrom;

	public float moveScale = 3;
	public float moveSpeed = 5;
	public float movePageByDragSpeed = 50;
	public bool moveY = false;
	public bool moveX = true;
	public bool fixLimit = false;
	Vector2 oldPosition;
	Vector2 oldAnchoredPosition;
	public Vector2 _movePosition;
	Vector2 vec=Vector2.zero;
	public int oldPage;

	public float pageDistance=1280;
	/// <summary>
	/// Name of the method invoked with the page index. SendDragEnd passes it to Unity's
	/// SendMessage, where DontRequireReceiver keeps a missing handler from raising an error.
	/// </summary>
	public string SendMessageUpwards = "DragEnd";

	public void SendDragEnd()
	{
		if (useSendMessageUpwards) {
			gameObject.SendMessageUpwards (SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		} else {
			gameObject.SendMessage (SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
		}
	}
	float screenScale;
	void Awake () {
		// Drag deltas are scaled by this factor. On a screen 1600 pixels wide it is 0.5, so a
		// 10-pixel delta with moveScale 3 moves the content 15 units.
		screenScale = 800f/Screen.width;
		// Rest position of page 0. Every page target and limit below is measured from it, so page
		// n rests at an offset of -n * pageDistance.
		oldAnchoredPosition = rectTransfrom.anchoredPosition;
	}

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{

	}
	#endregion

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		oldPage = nowPage;
	}
	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{
		draging = false;
		// A flick only advances one page when the drag did not already change pages, so a long
		// swipe never skips two. The receiver is told the page the list then moves to.
		if (nowPage != oldPage) {
			SendDragEnd ();
			return;
		}
		if (moveX) {
			// vec holds only the last drag event's delta, so this acts as a per-event speed test.
			// A last move of more than movePageByDragSpeed toward positive x goes back one page,
			// and one toward negative x goes forward one.
			if (vec.x > movePageByDragSpeed)
				nowPage--;
			if (vec.x < -movePageByDragSpeed)
				nowPage++;
		}
		if (moveY) {
			if (vec.y > movePageByDragSpeed)
				nowPage--;
			if (vec.y < -movePageByDragSpeed)
				nowPage++;
		}
		if (nowPage < 0) 
			nowPage = 0;
		if (nowPage > maxPage - 1)
			nowPage = maxPage - 1;
		SendDragEnd ();
	}

	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{

		Vector2 newPosition = rectTransfrom.anchoredPosition - oldAnchoredPosition;
		_movePosition = newPosition;
		if (moveX) {
			// The offset is rounded to whole pageDistance steps and negated. With pageDistance
			// 1280, an offset of -1900 gives -1.48, which rounds to -1, so the page is 1. The
			// position used is the one before this event's delta is applied.
			nowPage = -Mathf.RoundToInt ((newPosition.x) / (pageDistance));
		}
		if (moveY) {
			// As on the horizontal axis, the content moves toward negative y for higher pages.
			nowPage = -Mathf.RoundToInt ((newPosition.y) / (pageDistance));
		}
		if (nowPage < 0) 
			nowPage = 0;
		if (nowPage > maxPage - 1)
			nowPage = maxPage - 1;
		// From here on, newPosition holds this event's movement rather than the offset.
		newPosition = eventData.delta *moveScale*screenScale;

		if (!moveX)
			newPosition.x = 0;
		if (!moveY)
			newPosition.y = 0;
		rectTransfrom.anchoredPosition += newPosition;
		// Keeps the offset between 0 (page 0) and -(maxPage - 1) * pageDistance (the last page),
		// so the content cannot be dragged past either end.
		if (fixLimit) {
			if (moveX) {
				if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x < -(maxPage - 1) * pageDistance) {
					newPosition = rectTransfrom.anchoredPosition;
					newPosition.x = -(maxPage - 1) * pageDistance + oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = newPosition;
				}

				if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x > 0) {
					newPosition = rectTransfrom.anchoredPosition;
					newPosition.x = 0 + oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition = newPosition;
				}
			}
			if (moveY) {
				if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y < -(maxPage - 1) * pageDistance) {
					newPosition = rectTransfrom.anchoredPosition;
					newPosition.y = -(maxPage - 1) * pageDistance + oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = newPosition;
				}

				if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y > 0) {
					newPosition = rectTransfrom.anchoredPosition;
					newPosition.y = 0 + oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition = newPosition;
				}
			}		
		}
		draging = eventData.dragging;
		// Kept so that OnEndDrag can judge a flick.
		vec = eventData.delta;
	}
	#endregion
	public bool useSendMessageUpwards=false;
	void Update () {
		if (!draging) {
			// Lerping by moveSpeed * deltaTime covers a fixed share of the remaining gap each
			// frame, for example 5 * 0.016 = 0.08, which eases the content to a stop at the page
			// target.
			if (moveX)
				rectTransfrom.anchoredPosition =Vector2.Lerp(rectTransfrom.anchoredPosition ,new Vector2(-nowPage*pageDistance+oldAnchoredPosition.x, oldAnchoredPosition.y) , moveSpeed*Time.deltaTime);
			if(moveY)
				rectTransfrom.anchoredPosition =Vector2.Lerp(rectTransfrom.anchoredPosition ,new Vector2(oldAnchoredPosition.x, -nowPage*pageDistance+oldAnchoredPosition.y) , moveSpeed*Time.deltaTime);
		}
	}


}
