/*
 * Builds one preview button per car entry and reloads their lock state on the FreshButtonState
 * notification. It answers the drag pager's DragEnd message by making the car at that page the
 * Garage's current car.
 */
using UnityEngine;
using System.Collections.Generic;
using milaTor.Widget;
using DarkTonic.MasterAudio;

public class CarListView :Widget {
	public List<GameDataEditor.GDECarData> cars = new List<GameDataEditor.GDECarData> ();
	public LevelListMaker carButtonsMaker;
	public CarButtonDrag carButtonDrag;
	public List<GameObject> ButtonList;
	Garage garage;
	protected override void Awake ()
	{
		CreatCarView ();
		garage = GameObject.FindObjectOfType<Garage> ();
		// The pager clamps pages to maxPage - 1, so with one page per car every page index is also
		// a valid car index.
		carButtonDrag.maxPage = cars.Count;
		NotificationCenter.DefaultCenter.AddObserver (this, "FreshButtonState");
	}

	void OnDestroy()
	{
		DestroyWidget ();
	}

	public void CreatCarView()
	{
		ButtonList = carButtonsMaker.MakeList (cars.Count);
		for (int i=0;i<ButtonList.Count;i++)
		{
			// Button i shows cars[i], and number is the index that button later writes to the
			// garage.
			ButtonList [i].GetComponent<CarPreviewButton> ().number = i;
			ButtonList [i].GetComponent<CarPreviewButton> ().LoadData (cars [i]);
		}
	}

	public void FreshButtonState()
	{
		for (int i=0;i<ButtonList.Count;i++)
		{
			ButtonList [i].GetComponent<CarPreviewButton> ().LoadData (cars [i]);
		}
	}

	public void DragEnd(int number)
	{
		// Locked cars are still selected; they also make the unlock prompt shake.
		MasterAudio.PlaySound ("Menu_Click01");
		if (cars [number].isunlcok) {
			garage.nowCar = number;
		} else {
			garage.nowCar = number;
			GameObject.FindObjectOfType<UnlockAnimate> ().shake ();
		}
	}
}
