/*
 * Shows one car's lock state and selection highlight. On click it makes its car the garage's
 * current car, refreshes the garage page, and shakes the unlock prompt when the car is locked.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class CarPreviewButton : MonoBehaviour {
	public Image carView;
	public GameObject lockObj;

	public GameDataEditor.GDECarData data;
	public Button clickButton;
	public Garage garage;
	public int number;


	public Image choosedImage;


	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "SetUnChoosed");

		LoadIcon ();
		NotificationCenter.DefaultCenter.AddObserver (this, "FreshButtonState");
	}

	public void LoadData(GameDataEditor.GDECarData _data)
	{
		data = _data;
		// The lock overlay is shown exactly when the car is not unlocked.
		SetLock (!data.isunlcok);
	}

	public void OnClick()
	{
		SetChoosed ();
		MasterAudio.PlaySound ("Menu_Click01");
		if (data.isunlcok) {
			garage.nowCar = number;
			garage.FreashPage ();
		} else {
			

			garage.nowCar = number;
			garage.FreashPage ();
			GameObject.FindObjectOfType<UnlockAnimate> ().shake ();
		}
		// Posting SetUnChoosed clears the highlight on every subscribed button, this one included.
		// The SetChoosed call after it is what leaves only this button highlighted.
		NotificationCenter.DefaultCenter.PostNotification (this, "SetUnChoosed");
		SetChoosed ();
	}

	[ContextMenu("SetChoosed")]
	public void SetChoosed()
	{
		choosedImage.gameObject.SetActive (true);
	}
	public void SetUnChoosed()
	{
		choosedImage.gameObject.SetActive (false);
	}

	void SetLock (bool setLock)
	{

		lockObj.SetActive (setLock);

	}

	public void LoadIcon()
	{
	}
}
