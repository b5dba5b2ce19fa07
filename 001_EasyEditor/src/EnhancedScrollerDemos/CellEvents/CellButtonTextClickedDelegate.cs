/*
 * Callback signature that takes the text value of a clicked cell button.
 */
using EnhancedUI;
namespace EnhancedScrollerDemos.CellEvents
{
	public delegate void CellButtonTextClickedDelegate(string value);
}
