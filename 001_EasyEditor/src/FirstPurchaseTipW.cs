/*
 * Tip widget that grants the first-purchase reward exactly once: it adds coinNumber to the user's
 * money, unlocks the car at index 1, clears the top bar's selection and posts the FreashPage and
 * PurchaseRewardEvent notifications. Start hooks GetReward to OnHide, and PlayItemAnim also calls
 * it, so the hasGetReward flag turns whichever call comes second into a no-op.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;

public class FirstPurchaseTipW : ItemsTipW {

	public int coinNumber = 100000;
	public List<GDECarData> cars = new List<GDECarData>();
	public bool removeAd = true;
	public GetRewardAnim[] anims;
	public GameObject[] particl;

	bool hasGetReward = false;


	protected override void Start(){
		OnHide.AddListener(GetReward);
		base.Start();
	}

	protected override void PlayItemAnim(){
		GetReward();
		for(int i = 0; i < anims.Length; i++){
			anims[i].PlayAnim();
			anims[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < particl.Length; i++){
			particl[i].SetActive(false);
		}
		base.PlayItemAnim();
	}

	protected override void PlayItemAnimFinish(){
		base.PlayItemAnimFinish();
	}

	public void GetReward(){
		if(hasGetReward){
			return;
		}
		hasGetReward = true;
		Main.Sington().GetUserData().money += coinNumber;
		if(Garage.garage != null){
			// The garage's list is assigned by reference, so the unlock below edits the garage's
			// own car data.
			cars = Garage.garage.cars;
		}else{
			// Keys are appended to whatever the inspector list already holds, in the order
			// GetKeysBySchema returns them.
			List<string> carKeys = Main.Sington().GetKeysBySchema("Car");
			for (int i = 0; i < carKeys.Count; i++) {
				GDECarData charData;
				GDEDataManager.DataDictionary.TryGetCustom (carKeys [i], out charData);
				cars.Add(charData);
			}
		}
		// Needs at least two entries in cars; with fewer, the indexer throws before the
		// notifications are posted.
		cars[1].isunlcok = true;
		if(removeAd){
		}

		if(FindObjectOfType<TopBarW>() != null){
			FindObjectOfType<TopBarW>().SetAllUnchoosed();
		}
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashPage");
		NotificationCenter.DefaultCenter.PostNotification (this, "PurchaseRewardEvent");
	}

}
