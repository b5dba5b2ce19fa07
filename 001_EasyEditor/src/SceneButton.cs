/*
 * Represents one scene entry in the scene list. LoadData pulls its record by key and sets the
 * picture, prices, name sprite and which unlock options show, and clicking an unlocked entry makes
 * it the player's current scene. Locked entries unlock with coins, an in-app purchase through
 * ZallalinSDK, or a rewarded ad. Each unlock path marks the data unlocked, selects the scene and
 * posts FreashSceneChoose so that every entry redraws its outline.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class SceneButton : ZallalinComponent {
	public Text sceneName;

	public Image m_name;

	public Sprite[] nameSprite;

	public Text needCoin;
	public Text needMoney;
	public Image view;
	public Image lockImage;
	public Image outLine;
	public GameObject buyButton;
	public GameObject buyButton2;
	public GameDataEditor.GDESceneDataData data;
    public RewardWatchAdButton WatchADsReward;

	public SelectType1 levelSelct;
	public int mapNumber;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashSceneChoose");
		if (WatchADsReward != null) {
			// A finished ad unlocks the scene, and pressing the ad button asks the SDK to play a
			// rewarded ad for it.
			WatchADsReward.finishWatchAdAction = OnSucceededPurchase;
			WatchADsReward.availableActionButton = OnClickWatchVideo;
		}
	}

	public void LoadData(string key)
	{
		Main.Sington().GetGameDate().TryGetCustom(key,out data);
		view.sprite = Resources.Load<Sprite> ("Icon/" + data.viewImage);

		needCoin.text = "" + data.money;

		needMoney.text = "" + data.usd;

		sceneName.text = data.sceneShowName.ToUpper ();

		// Only the names MAP1 to MAP4 pick a name sprite, at indexes 0 to 3; any other name leaves
		// the sprite as it was.
		switch (data.sceneShowName) {
		case "MAP1":
			m_name.sprite = nameSprite [0];
			break;
		case "MAP2":
			m_name.sprite = nameSprite [1];
			break;
		case "MAP3":
			m_name.sprite = nameSprite [2];
			break;
		case "MAP4":
			m_name.sprite = nameSprite [3];
			break;
		}
        if (data.isunlcok)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
            WatchADsReward.gameObject.SetActive(false);
        }
        else
        {
            view.color = Color.white * 0.5f;
            lockImage.gameObject.SetActive(true);

			// The usd field doubles as a marker. The text "Watch Ad To Unlock" means ad unlock,
			// and any other non-empty text is a real-money price. For example, usd "0.99" with
			// watchad true shows the ad and real-money buttons and hides buyButton, while an empty
			// usd with watchad false shows only buyButton.
			bool availableForWatchAd = data.watchad || data.usd == "Watch Ad To Unlock";
			bool availableForIAP = !(string.IsNullOrEmpty(data.usd) || data.usd == "Watch Ad To Unlock");

			WatchADsReward.gameObject.SetActive(availableForWatchAd);

			buyButton.SetActive(!(availableForIAP && availableForWatchAd));

			buyButton2.SetActive(availableForIAP);
        }
	}

	void FreashSceneChoose()
	{
		// Notifications can arrive before LoadData has set data.
		if (data == null)
			return;
		if (Main.Sington().GetUserData().nowScene == data.Key) {
			outLine.gameObject.SetActive (true);
			if (data.isunlcok) {
				// mapNumber is this entry's position in SceneSelect's list, so the page follows
				// the chosen scene. A locked current scene gets the outline but does not move the
				// page.
				levelSelct.nowPage = mapNumber;
			}
		} else {
			outLine.gameObject.SetActive (false);
		}
	}

	public void OnClick()
	{
		if(data.isunlcok)
		{
			Main.Sington().GetUserData ().nowScene = data.Key;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashSceneChoose");
		}
	}

	public void OnBuy()
	{
		BuyYes ();
	}

    public void OnBuyByRealMoney()
    {
        Debug.Log(data.paykey);
		// The SDK is handed this component as its target. BuySucceeded below is what marks the
		// scene unlocked and selected.
		ZallalinSDK.Instance ().BillItem (this, data.paykey);
    }

	public override void BuySucceeded ()
	{
		data.isunlcok = true;
		Main.Sington().GetUserData ().nowScene = data.Key;
		LoadData (data.Key);
		MasterAudio.PlaySound ("Buy");
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashSceneChoose");

        OnSucceededPurchase();
	}

	void BuyYes()
	{
        // Coins are deducted only when the balance covers the price. Otherwise an info window
        // offers the shop, with "GoShop" naming the method below that opens the shop panel.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            Main.Sington().GetUserData().nowScene = data.Key;
            LoadData(data.Key);
            MasterAudio.PlaySound("Buy");
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false);
        }
	}

	void GoShop()
	{
		wSingleton<milaTor.Widget.WidgetManager>.Instance.Push (milaTor.Widget.WidgetName.ShopPanle);
	}



    private void OnSucceededPurchase()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardAd(target);
    }
}
