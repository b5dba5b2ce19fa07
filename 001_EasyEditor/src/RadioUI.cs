using UnityEngine;

/// <summary>
/// The car radio's display: shown while the in-game music plays, hidden when it stops.
/// </summary>
public class RadioUI : MonoBehaviour {

	public void StartPlay()
	{
		gameObject.SetActive(true);
	}

	public void StopPlay()
	{
		gameObject.SetActive(false);
	}
}
