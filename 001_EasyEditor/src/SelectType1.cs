using UnityEngine;

/// <summary>
/// Page selector moved by code only (a map button sets nowPage): the content eases to page
/// nowPage, each page pageDistance further left.
/// </summary>
public class SelectType1 : PageSelect
{
	public RectTransform content;
	public float pageDistance = 1280;
	public float moveSpeed = 5;
	Vector2 startPosition;

	void Awake()
	{
		// The rest position is page 0.
		startPosition = content.anchoredPosition;
	}

	void Update()
	{
		content.anchoredPosition = Vector2.Lerp(content.anchoredPosition, startPosition + new Vector2(-nowPage * pageDistance, 0), moveSpeed * Time.deltaTime);
	}
}
