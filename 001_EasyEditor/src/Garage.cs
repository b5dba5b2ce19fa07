using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The garage: one page per car of the game data. nowCar is the car shown; when it is unlocked it
/// also becomes the car the levels load (UserData.nowcar).
/// </summary>
public class Garage : MonoBehaviour
{
	// Null outside the garage scene.
	public static Garage garage;
	public List<GDECarData> cars = new List<GDECarData>();
	public int nowCar;
	public CarListView carList;
	// One display model per car, in the data's order; only nowCar's is shown.
	public GameObject[] carModels;
	int shownCar = -1;

	void Awake()
	{
		garage = this;
		List<string> keys = Main.Sington().GetKeysBySchema("Car");
		for (int i = 0; i < keys.Count; i++)
		{
			GDECarData car;
			Main.Sington().GetGameDate().TryGetCustom(keys[i], out car);
			cars.Add(car);
			if (car.Key == Main.Sington().GetUserData().nowcar)
			{
				nowCar = i;
			}
		}
		// The car list builds its pages in its own Awake, so the garage wakes first.
		carList.cars = cars;
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");
	}

	void Start()
	{
		carList.carButtonDrag.nowPage = nowCar;
	}

	void OnDestroy()
	{
		if (garage == this)
		{
			garage = null;
		}
	}

	public GDECarData GetNowCar()
	{
		return cars[nowCar];
	}

	/// <summary>
	/// Turns the car list to car nowCar and refreshes the car buttons, whose locks may have changed
	/// (FirstPurchaseTipW posts "FreashPage" after unlocking a car).
	/// </summary>
	public void FreashPage()
	{
		carList.carButtonDrag.nowPage = nowCar;
		ShowCar();
		NotificationCenter.DefaultCenter.PostNotification(this, "FreshButtonState");
	}

	void Update()
	{
		// A drag on the car list sets nowCar without calling FreashPage.
		if (nowCar != shownCar)
		{
			ShowCar();
		}
	}

	void ShowCar()
	{
		shownCar = nowCar;
		for (int i = 0; i < carModels.Length; i++)
		{
			carModels[i].SetActive(i == nowCar);
		}
		if (GetNowCar().isunlcok)
		{
			Main.Sington().GetUserData().nowcar = GetNowCar().Key;
		}
	}
}
