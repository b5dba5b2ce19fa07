using UnityEngine;

/// <summary>
/// On a car: its outside model and the inside (driver's view) model; the driver's camera shows
/// the inside one.
/// </summary>
public class BusObjects : MonoBehaviour {

	public GameObject outsideBusObject;
	public GameObject insideBusObject;
}
