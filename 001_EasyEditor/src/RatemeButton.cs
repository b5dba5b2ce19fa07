/*
 * On pointer release, opens the game's rating page and logs the click with the current scene name
 * to analytics.
 */
using UnityEngine;
using WelbeVel.Rateme;
using UnityEngine.EventSystems;

public class RatemeButton : MonoBehaviour , IPointerUpHandler{

	public void OnPointerUp(PointerEventData eventData)
	{
		ShowGameRatePage();
	}

	public static void ShowGameRatePage()
	{
		RatemeHandler.GetInstance().ShowGamePage();
		GoogleAnalyticsV4.getInstance().LogEvent("Click Rateme Button" , Application.loadedLevelName , string.Empty , 0);
	}
}
