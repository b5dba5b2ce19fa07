// Stand-in for UnityEngine.Canvas, CanvasGroup and Camera (engine not available): the values the
// game sets and reads; nothing is drawn.
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public partial class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
	}

	public partial class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
	}

	public partial class Camera : Behaviour { }
}
