using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shakes the object sideways to show that the chosen item is still locked.
/// </summary>
public class UnlockAnimate : MonoBehaviour
{
	public float strength = 20;
	public float duration = 0.4f;
	Vector3 startPosition;
	Sequence shaking;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void shake()
	{
		// A new shake restarts from the rest position, so quick repeats never drift the object.
		if (shaking != null)
			shaking.Kill();
		transform.localPosition = startPosition;
		shaking = DOTween.Sequence()
			.Append(transform.DOLocalMove(startPosition + Vector3.right * strength, duration * 0.25f))
			.Append(transform.DOLocalMove(startPosition - Vector3.right * strength, duration * 0.5f))
			.Append(transform.DOLocalMove(startPosition, duration * 0.25f));
	}
}
