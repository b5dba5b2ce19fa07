/*
 * Drives a banner-ad test scene. Start fills four groups of DropDownItem menus with the names of
 * three banner size enums and the banner position enum, preselecting the loader's current
 * settings. Each change handler parses the chosen menu's Value back into its enum, writes it to
 * admobBannerLoader and reloads the banner. A parse failure, such as an empty Value, is logged and
 * the loader is left unchanged. Further handlers show interstitials and open or close the banner.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZallalinBannarTest : MonoBehaviour
{
    #region Public Property

    public ZallalinAdMobBanner admobBannerLoader;

    public DropDownItem[] admobSizeTypeItemList;
    public DropDownItem[] facebookSizeTypeItemList;
    public DropDownItem[] inmobiSizeTypeItemList;
    public DropDownItem[] layoutTypeItemList;

    #endregion

    /// <summary>
    /// Rebuilt by InitFoldItems; each menu stores the same list object as its itemList.
    /// </summary>
    public List<string> admobSizeTypes = new List<string>();
    public List<string> facebookSizeTypes = new List<string>();
    public List<string> inmobiSizeTypes = new List<string>();
    public List<string> layoutTypes = new List<string>();

    void Start()
    {
        InitFoldItems();
    }
    [ContextMenu("InitFoldItems")]
    void InitFoldItems()
    {
        // Enum.GetNames yields the names sorted by underlying value, which fixes the menu order.
        admobSizeTypes = GetEnumStringList(typeof(Heyzap.HZBannerShowOptions.AdMobSize));
        facebookSizeTypes = GetEnumStringList(typeof(Heyzap.HZBannerShowOptions.FacebookSize));
        inmobiSizeTypes = GetEnumStringList(typeof(Heyzap.HZBannerShowOptions.InmobiSize));
        layoutTypes = GetEnumStringList(typeof(ZallalinAdMobBanner.BannerPosition));
        for (int i = 0; i < admobSizeTypeItemList.Length; i++)
        {
            // The preselection is the setting's ToString. A value with no single name yields text
            // missing from the list, which DropDownItem logs and turns into the empty string.
            admobSizeTypeItemList[i].Init(
                admobSizeTypes,
                admobBannerLoader.ShowOption.SelectedAdMobSize.ToString()
             );
        }


        for (int i = 0; i < facebookSizeTypeItemList.Length; i++)
        {
            facebookSizeTypeItemList[i].Init(
                facebookSizeTypes,
                admobBannerLoader.ShowOption.SelectedFacebookSize.ToString()
            );
        }


        for (int i = 0; i < inmobiSizeTypeItemList.Length; i++)
        {
            inmobiSizeTypeItemList[i].Init(
                inmobiSizeTypes,
                admobBannerLoader.ShowOption.SelectedInmobiSize.ToString()
            );
        }

        for (int i = 0; i < layoutTypeItemList.Length; i++)
        {
            layoutTypeItemList[i].Init(
                layoutTypes,
                admobBannerLoader.bannerPosition.ToString()
            );
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Enum.Parse here is case-sensitive and throws on an empty or unknown name. The catch then
    /// leaves the size unchanged and skips the reload.
    /// </summary>
    public void ChangeAdmobBannerSizeType(DropDownItem changeItem)
    {
        try
        {
            Heyzap.HZBannerShowOptions.AdMobSize targetSizeType =
                (Heyzap.HZBannerShowOptions.AdMobSize)System.Enum.Parse(typeof(Heyzap.HZBannerShowOptions.AdMobSize), changeItem.Value);
            admobBannerLoader.ShowOption.SelectedAdMobSize = targetSizeType;
            admobBannerLoader.LoadBannerAd();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void ChangeFacebookBannerSizeType(DropDownItem changeItem)
    {
        try
        {
            Heyzap.HZBannerShowOptions.FacebookSize targetSizeType =
                (Heyzap.HZBannerShowOptions.FacebookSize)System.Enum.Parse(typeof(Heyzap.HZBannerShowOptions.FacebookSize), changeItem.Value);
            admobBannerLoader.ShowOption.SelectedFacebookSize = targetSizeType;
            admobBannerLoader.LoadBannerAd();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void ChangeInmobiBannerSizeType(DropDownItem changeItem)
    {
        try
        {
            Heyzap.HZBannerShowOptions.InmobiSize targetSizeType =
                (Heyzap.HZBannerShowOptions.InmobiSize)System.Enum.Parse(typeof(Heyzap.HZBannerShowOptions.InmobiSize), changeItem.Value);
            admobBannerLoader.ShowOption.SelectedInmobiSize = targetSizeType;
            admobBannerLoader.LoadBannerAd();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void ChangeLayoutPosition(DropDownItem changeItem)
    {
        try
        {
            ZallalinAdMobBanner.BannerPosition targetPosition =
                (ZallalinAdMobBanner.BannerPosition)System.Enum.Parse(typeof(ZallalinAdMobBanner.BannerPosition), changeItem.Value);
            admobBannerLoader.bannerPosition = targetPosition;
            admobBannerLoader.LoadBannerAd();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// Returns a new list on every call; Enum.GetNames throws ArgumentException if enumType is not
    /// an enum.
    /// </summary>
    public List<string> GetEnumStringList(System.Type enumType)
    {
        List<string> resultList = new List<string>();
        resultList.AddRange(System.Enum.GetNames(enumType));
        return resultList;
    }

    public void ShowAd()
    {
        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
    }

    public void ShowHouseAd()
    {
        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHouseAd);
    }

    public void CloseBannerAd()
    {
        admobBannerLoader.CloseBanner();
    }

    public void ShowBannerAd()
    {
        admobBannerLoader.LoadBannerAd();
    }
}
