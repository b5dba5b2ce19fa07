using UnityEngine;

/// <summary>
/// The animation of a UI piece (the reward tip's items, the car radio's display): StartPlay shows
/// the object and plays the show tweens of it and its children; StopPlay hides it.
/// </summary>
public class UiAnimation : MonoBehaviour {

	public void StartPlay(){
		gameObject.SetActive(true);
		UITween.ShowTween(true, GetComponentsInChildren<UITween>());
	}

	public void StopPlay(){
		gameObject.SetActive(false);
	}
}
