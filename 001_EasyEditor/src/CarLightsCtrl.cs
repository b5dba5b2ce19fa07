/*
 * Drives turn, brake and reverse feedback from cross-platform input each frame. The right or left
 * lights show while steering that way with throttle held, the brake lights follow Jump, and a
 * reversing sound repeats while backing up.
 */
using UnityEngine;

public class CarLightsCtrl : MonoBehaviour
{
	public GameObject[] breakLight;
	public GameObject[] rightLight;
	public GameObject[] leftLight;
	bool isBackPlaying;


	void Start ()
	{
	
	}

	void Update ()
	{
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") > 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
			SetLightsOn (rightLight, true);
		} else {
			SetLightsOn (rightLight,false);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") < 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
			SetLightsOn (leftLight,true);
		} else {
			SetLightsOn (leftLight,false);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Jump")) {
			SetLightsOn (breakLight,true);
		} else {
			SetLightsOn (breakLight,false);
		}

		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") < 0) {
			// Velocity is taken in local space, so z below -2 means moving backward faster than 2
			// units per second.
			if (transform.InverseTransformVector (GetComponent<Rigidbody> ().velocity).z < -2) {
				if (!isBackPlaying) {
					isBackPlaying = true;
					InvokeRepeating ("PlayBackSound", 0.1f, 1);
				}
				// Returning here skips the cancel below and keeps the sound repeating. The flag
				// registers InvokeRepeating only once.
				return;
			} 
		} 
		if (isBackPlaying) {
			isBackPlaying = false;
			CancelInvoke ("PlayBackSound");
		}
	}

	void PlayBackSound ()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3 ("CarBackSound", transform.position, 1);
	}

	/// <summary>
	/// Sets every object in array active or inactive, with isOn defaulting to true.
	/// </summary>
	public void SetLightsOn (GameObject[] array,bool isOn=true)
	{
		for (int i = 0; i < array.Length; i++) {
			array [i].SetActive (isOn);
		}

	}




}
