// Stand-in for the EnhancedScroller plugin: the two classes the project's delegates name, as types
// only (nothing in the game scrolls with them). The delegates are the project's own files.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public class EnhancedScroller : MonoBehaviour { }

	public class EnhancedScrollerCellView : MonoBehaviour { }
}
