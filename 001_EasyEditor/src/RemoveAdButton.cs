/*
 * Opens the shop on pointer release, but only while the SDK's isAdmobInterstitialOpen flag is set.
 * When the flag is not set at Start, the button is greyed out. Every release logs an analytics
 * event, whether or not the shop opened.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class RemoveAdButton : MonoBehaviour, IPointerUpHandler
{
    // Use this for initialization
    void Start()
    {
        if (!ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            // Halves the RGB of the tint and keeps it opaque, so the button looks disabled while
            // still receiving pointer events.
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            // Contains means any scene whose name includes "ingame" takes this branch, which also
            // plays the "Shopmove" tween. Other scenes post "SetAllUnchoosed" instead.
            if (Application.loadedLevelName.Contains("ingame"))
            {
                wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, true, false, false);
                UITween.ShowTween("Shopmove");
            }
            else
            {
                wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, true, false, false);

                NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");
            }
        }
        GoogleAnalyticsV4.instance.LogEvent(">>Scene:" + Application.loadedLevelName + ">>RemoveAds", "" + Application.loadedLevelName, " Count:", 0);
    }
}
