/*
 * Callback signature that reports a selection state as a boolean value.
 */
using EnhancedUI;
namespace EnhancedScrollerDemos.SelectionDemo
{
	public delegate void SelectedChangedDelegate(bool val);
}
