namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// This delegate is for the CellViewVisibilityChanged event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent after the OnCellViewWillRecycle
	/// function is called but before the cell view is pooled.
	/// </summary>
	public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// This delegate is for the CellViewWillRecycle event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent before the OnCellViewWillRecycle
	/// function is called.
	/// </summary>
	public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// This delegate is for the ScrollerScrolled event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent during the middle of the Update cycle.
	/// </summary>
	public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, UnityEngine.Vector2 val, float scrollPosition);

	/// <summary>
	/// This delegate is for the ScrollerScrollingChanged event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent whenever the Scroller.Scrolling
	/// property changes in status.
	/// </summary>
	public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);

	/// <summary>
	/// This delegate is for the ScrollerSnapped event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent whenever scrolling comes to
	/// a halt and the scroller snaps to a cell. You can use the index attribute
	/// to know which cell the scroller is snapped to.
	/// </summary>
	public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);

	/// <summary>
	/// This delegate is for the ScrollerTweeningChanged event on the
	/// EnhancedScroller. You can subscribe to this event using the standard
	/// event mechanism for C#. This event gets sent whenever the Scroller.Tweening
	/// property changes in status.
	/// </summary>
	public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);
}
