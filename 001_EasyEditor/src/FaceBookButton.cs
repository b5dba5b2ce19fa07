/*
 * Opens an external social page when the pointer is released and records the click as an analytics
 * event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FaceBookButton : MonoBehaviour , IPointerUpHandler{
	public void OnPointerUp(PointerEventData eventData)
	{
		OpenFacebook();
	}
	
	public static void OpenFacebook()
	{
		Application.OpenURL("https://www.facebook.com/ZallalinGames");
		GoogleAnalyticsV4.getInstance().LogEvent("Click FaceBook Button" , Application.loadedLevelName , string.Empty , 0);
	}
}
