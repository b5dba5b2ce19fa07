using UnityEngine;

/// <summary>
/// On a car: its radio, switched on and off with the music.
/// </summary>
public class CarMachineCtrl : MonoBehaviour {

	public UiAnimation radioui;
}
