/*
 * Drives a banner ad through the SDK: Start loads or shows it, disabling closes it, and FreashData
 * opens or closes it to match the SDK's banner flag. Listeners registered on enable close the
 * banner and set moreGamesHasShowFlag while the more-games view is open; closing that view clears
 * the flag and calls LoadBannerAd again. A static flag makes the first call in the session request
 * a load.
 */
using UnityEngine;
using WelbeVel.MoreGames;
using Heyzap;

public class ZallalinAdMobBanner : ZallalinComponent {

    [SerializeField]
    private HZBannerShowOptions bannerSize = new HZBannerShowOptions();
	public BannerPosition bannerPosition;

	public enum BannerPosition
	{
		top,bottom
	}

    /// <summary>
    /// Writes the enum name, top or bottom, into the serialized options on every read, so the
    /// inspector position replaces any stored one.
    /// </summary>
    public HZBannerShowOptions ShowOption
    {
        get
        {
			bannerSize.Position = bannerPosition.ToString();
            return bannerSize;
        }
    }

	public bool moreGamesHasShowFlag;
	public bool destroyToClose;
	private MoreGamesManager moreGamesManager;

    public bool isBannerAdReadyFlag
    {
        get
        {
            return HeyzapAdsManager.IsBannerAdsReady(ShowOption);
        }
    }

	private static bool hasInitAdmob = false;

	void OnEnable()
    {
		moreGamesManager = MoreGamesManager.GetInstance();
		moreGamesManager.ShowEventHandler.AddListener(OnMoreGamesShow);
		moreGamesManager.CloseEventHandler.AddListener(OnMoreGamesHide);
	}

    void OnDisable()
    {
		if(moreGamesManager != null)
		{
			moreGamesManager.ShowEventHandler.RemoveListener(OnMoreGamesShow);
			moreGamesManager.CloseEventHandler.RemoveListener(OnMoreGamesHide);
		}

        CloseBanner();
    }

    void Start()
    {
        LoadBannerAd();
    }

	public void LoadBannerAd()
	{
		// Loads on the first call in the process or when no banner is ready; otherwise it shows
		// the ready banner, but only while more games is closed.
		if(hasInitAdmob == false || isBannerAdReadyFlag == false)
		{
			hasInitAdmob = true;
			ZallalinSDK.Instance().LoadBannerAd(ShowOption , moreGamesHasShowFlag);
		}
		else
		{
			if(moreGamesHasShowFlag == false)
			{
				ZallalinSDK.Instance().ShowBannerAd(ShowOption);
			}
		}
	}

	public void CloseBanner()
	{
		if(ZallalinSDK.Instance() != null)
		{
			// Destroying also starts a new load with true passed, the same value LoadBannerAd
			// passes while more games is open.
			if(destroyToClose)
			{
				ZallalinSDK.Instance().DestroyBannerAd();
				ZallalinSDK.Instance().LoadBannerAd(ShowOption , true);
			}
			else
			{
				ZallalinSDK.Instance().HideBannerAd();
			}
		}
	}

	public override void FreashData()
	{
		if(ZallalinSDK.Instance().isAdmobBannerOpen)
		{
			LoadBannerAd();
		}
		else
		{
			CloseBanner();
		}
	}

    private void OnMoreGamesShow()
    {
        moreGamesHasShowFlag = true;
		CloseBanner();
    }

    private void OnMoreGamesHide()
    {
        moreGamesHasShowFlag = false;
		LoadBannerAd();
    }
}
