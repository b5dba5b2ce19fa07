/*
 * On pointer release, opens either the publisher page or the more-games view, depending on the
 * inspector flag, then logs the click and the choice to analytics.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using WelbeVel.MoreGames;

public class MoreGameButton : MonoBehaviour , IPointerUpHandler{

    public bool showPublisherPage = false;

	public void OnPointerUp(PointerEventData eventData)
	{
		OpenMoreGames(showPublisherPage);
	}

	public static void OpenMoreGames(bool publisherPageFlag)
	{
        if (publisherPageFlag)
        {
            MoreGamesManager.GetInstance().GoToPublisherPage();
        }
        else
        {
            MoreGamesManager.GetInstance().Show();
        }
        GoogleAnalyticsV4.getInstance().LogEvent("Click OpenMoreGames  Button --> Publish Page ? " + publisherPageFlag, Application.loadedLevelName, string.Empty, 0);
	}
}
