/*
 * Every freshInterval seconds, checks the player's money against the current garage car and
 * against every car. It shows a badge for each affordable action: a paint, a wheel or an upgrade
 * for the current car when it is unlocked, or buying any locked car.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarageUnlockCheck : MonoBehaviour {
	public Garage targetGarage;
	public GameObject paintUnlockAvailable;
	public GameObject tyreUnlockAvailable;
	public GameObject upgradeAvailable;
	public GameObject buyCarAvailable;
	public float freshInterval = 0.2f;
	public float freshLeftTime;
	public GameDataEditor.GDEUserDataData userData;
	public GameDataEditor.GDECarData preCarData;
	public int preCoinCount = -1;
	public void FreshState()
	{
		// Resetting freshLeftTime first re-arms the countdown in Update, so each refresh schedules
		// the next one.
		freshLeftTime = freshInterval;
		userData = Main.Sington().GetUserData();
		preCarData = targetGarage.GetNowCar();
		preCoinCount = userData.money;
		// The paint, wheel and upgrade badges also need the current car to be unlocked, while the
		// buy badge looks at all cars.
		paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
		tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
		upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);
		buyCarAvailable.SetActive(CheckBuyCar(targetGarage.cars, preCoinCount));
	}

	public bool CheckUpgrade(GameDataEditor.GDECarData targetCar, int coinCount)
	{
		bool result = false;
		// A car at nowLevel 5 never shows an upgrade badge, whatever the money.
		if (targetCar.nowLevel != 5 && coinCount >= targetCar.upDateMoney)
		{
			result = true;
		}
		return result;
	}
	public bool CheckBuyCar(List<GameDataEditor.GDECarData> carList, int coinCount)
	{
		bool _result = false;
		for (int i = 0; i < carList.Count; i++)
		{
			// Gives true if any locked car costs no more than coinCount; an empty list gives
			// false.
			if (!carList[i].isunlcok && coinCount >= carList[i].money)
			{
				_result = true;
			}
		}
		return _result;
	}
	bool CheckItemUnlock(List<GameDataEditor.GDEItemData> itemList, int coinCount)
	{
		bool result = false;
		for (int i = 0; i < itemList.Count; i++)
		{
			if (!itemList[i].isunlcok && coinCount >= itemList[i].money)
			{
				result = true;
			}
		}
		return result;
	}
	void Start()
	{
	}


	// Update is called once per frame
	void Update () {
		// freshLeftTime starts at 0, so the first frame drives it below zero and refreshes at
		// once. After that it refreshes once per interval, 0.2 seconds by default.
		if(freshLeftTime>=0)
		{
			freshLeftTime-=Time.deltaTime;
			if(freshLeftTime<=0)
			{
				FreshState();
			}
		}
	}
}
