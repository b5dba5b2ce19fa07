/*
 * Shows the day objects and hides the night objects while the LanvozaDayTimeSystem clock is
 * strictly between dayTimeStart and dayTimeEnd, and does the reverse otherwise.
 */
using UnityEngine;

public class DayNightItem : MonoBehaviour
{

	public GameObject[] nightItem;
	public GameObject[] dayItem;
	public float dayTimeStart=9;
	public float dayTimeEnd=18;
	void Update ()
	{
		Freash ();
	}
	/// <summary>
	/// Refreshing on enable sets the right objects before the first Update runs.
	/// </summary>
	void OnEnable ()
	{
		Freash ();
	}
	void Freash ()
	{
		if (LanvozaDayTimeSystem.GetSington () == null)
			return;
	
		if (LanvozaDayTimeSystem.GetSington ().nowTime > dayTimeStart && LanvozaDayTimeSystem.GetSington ().nowTime < dayTimeEnd) {
			ChangeToDay ();
		} else {
			ChangeToNight ();
		}
	}
	/// <summary>
	/// No state is tracked, so every object is set again on every call.
	/// </summary>
	void ChangeToDay ()
	{
		for (int i = 0; i < nightItem.Length; i++) {
			nightItem [i].SetActive (false);
		}
		for (int i = 0; i < dayItem.Length; i++) {
			dayItem [i].SetActive (true);
		}
	}
	void ChangeToNight ()
	{
		for (int i = 0; i < nightItem.Length; i++) {
			nightItem [i].SetActive (true);
		}
		for (int i = 0; i < dayItem.Length; i++) {
			dayItem [i].SetActive (false);
		}
	}
}
