/*
 * Callback signature that receives the EnhancedScrollerCellView that was selected.
 */
using EnhancedUI.EnhancedScroller;
namespace EnhancedScrollerDemos.SelectionDemo
{
	public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
}
