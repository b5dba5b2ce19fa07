/*
 * IMGUI switcher among three snow effect objects. Start deactivates all three. Each effect button
 * activates its own object and deactivates the other two, and Close deactivates everything. After
 * Start, at most one effect is active at a time.
 */
using UnityEngine;

public class Snow : MonoBehaviour {
	public GameObject Blizzard;
	public GameObject FastSnow;
	public GameObject FluffySnow;

	// Use this for initialization
	void Start () {
		Blizzard.SetActiveRecursively (false);
		FastSnow.SetActiveRecursively (false);
		FluffySnow.SetActiveRecursively (false);
	}

	void OnGUI () {
		// GUILayout.Button returns true only for the click event, even though OnGUI runs several
		// times per frame.
		if(GUILayout.Button("Blizzard")){
			//Activate Systems
			Blizzard.SetActiveRecursively(true);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		if(GUILayout.Button("FastSnow")){
			FastSnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
		if(GUILayout.Button("FluffySnow")){
			FluffySnow.SetActiveRecursively(true);
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
			}
		if(GUILayout.Button("Close")){
			Blizzard.SetActiveRecursively(false);
			FastSnow.SetActiveRecursively(false);
			FluffySnow.SetActiveRecursively(false);
		}
	}
}
