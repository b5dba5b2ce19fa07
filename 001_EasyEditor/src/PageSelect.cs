using UnityEngine;

/// <summary>
/// Base of the paged selectors: the page shown and the number of pages. The page dots
/// (PagePoint1) read both; subclasses move the content.
/// </summary>
public class PageSelect : MonoBehaviour
{
	public int nowPage;
	public int maxPage;
}
