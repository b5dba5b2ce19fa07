using UnityEngine;

/// <summary>
/// The on-screen driving controls: one layout per control type. ChangeCtrl shows the chosen
/// layout and hides the others.
/// </summary>
public class CarControlUI : MonoBehaviour {

	public GameObject[] ctrlLayouts = new GameObject[0];

	public void ChangeCtrl(int ctrlType)
	{
		for (int i = 0; i < ctrlLayouts.Length; i++) {
			ctrlLayouts[i].SetActive(i == ctrlType);
		}
	}
}
