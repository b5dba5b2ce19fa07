/*
 * Asks the SDK to restore earlier purchases on pointer release; while hideButtonOnAndroid is set,
 * Start deactivates the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RestorePurchaseButton : MonoBehaviour , IPointerUpHandler {

	public bool hideButtonOnAndroid = true;

	public void Start()
	{
		if(hideButtonOnAndroid)
		{
            gameObject.SetActive(false);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
        ZallalinSDK.Instance().RestoreTransactions();
	}
}
