/*
 * Sets _LightValue on the listed materials to 0 by day and 1 by night, following the scene's
 * LanvozaDayTimeSystem clock, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BuildLightmapDayTimeHandle : MonoBehaviour
{

	public Material[] buildMaterials;
	public float dayTimeStart=9;
	public float dayTimeEnd=18;
	public bool isDay=true;
	void Update ()
	{
		Freash ();
	}
	void Freash ()
	{
		if (LanvozaDayTimeSystem.GetSington () == null)
			return;
	
		// Both bounds are exclusive, so nowTime 9 or 18 counts as night.
		if (LanvozaDayTimeSystem.GetSington ().nowTime > dayTimeStart && LanvozaDayTimeSystem.GetSington ().nowTime < dayTimeEnd) {
			ChangeToDay ();
		} else {
			ChangeToNight ();
		}
	}
	void ChangeToDay ()
	{
		// Writes only when isDay flips. Because isDay starts true, materials keep their values
		// until the first switch to night.
		if (!isDay) {
			isDay = true;
			for (int i = 0; i < buildMaterials.Length; i++) {
				buildMaterials [i].SetFloat ("_LightValue", 0);
			}
		}
	}
	void ChangeToNight ()
	{
		if (isDay) {
			isDay = false;
			for (int i = 0; i < buildMaterials.Length; i++) {
				buildMaterials [i].SetFloat ("_LightValue", 1);
			}
		}
	}
}
