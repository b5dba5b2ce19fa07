using UnityEngine;

/// <summary>
/// The show animation of a UI piece (the reward tip's items): StartPlay shows the object and plays
/// the show tweens of it and its children.
/// </summary>
public class UiAnimation : MonoBehaviour {

	public void StartPlay(){
		gameObject.SetActive(true);
		UITween.ShowTween(true, GetComponentsInChildren<UITween>());
	}
}
