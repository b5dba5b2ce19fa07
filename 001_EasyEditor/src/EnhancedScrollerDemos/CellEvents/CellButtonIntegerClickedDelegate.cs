/*
 * Callback signature that takes the integer value of a clicked cell button.
 */
using EnhancedUI;
namespace EnhancedScrollerDemos.CellEvents
{
	public delegate void CellButtonIntegerClickedDelegate(int value);
}
