/*
 * Shows this object only when enough levels have been played and no purchase has been made,
 * checking half a second after Start. The first time it is shown, it fires a configurable event
 * once, and PlayerPrefs keeps that across sessions.
 */
using UnityEngine;
using WelbeVel.Rateme;
using DG.Tweening;
using UnityEngine.Events;

public class FirstPurchaseRewardButton : MonoBehaviour {

	public int requireLevelCount = 3;
    public UnityEngine.Events.UnityEvent firstShowAction = new UnityEvent() ;
    // Use this for initialization
    void Start()
    {
        DOVirtual.DelayedCall(0.5f, () =>
        {
            CheckButtonState();
        });
        
    }

	// Update is called once per frame
	void Update () {
	
	}

	[ContextMenu("CheckButtonState")]
	public bool CheckButtonState()
	{
		bool stateFlag = false;
		
		// Example: with requireLevelCount 3, two played levels hide the button and three show it,
		// unless the purchase count is not zero.
		if(RatemeLevelHandler.PlayedLevelCount() < requireLevelCount)
		{
			stateFlag = false;
		}
		else
		{
			stateFlag = true;
		}
		
		if(stateFlag)
		{
			if(ZallalinSDK.Instance().TotalPurchaseCount() != 0)
			{
				stateFlag = false;
			}
		}
		
		Debug.Log(GetType().ToString() + " --> Check State : " + stateFlag);
		
		gameObject.SetActive(stateFlag);

        if (stateFlag)
        {
            CheckFirstShowAction();
        }

		return stateFlag;
	}
	
    public void CheckFirstShowAction()
    {
        // The key is shared by every instance, so the event fires only for the first button ever
        // shown on this device.
        if (PlayerPrefs.GetInt("FirstPurchaseButtonShow" , 0) == 0)
        {
            if (firstShowAction != null)
            {
                firstShowAction.Invoke();
            }
            PlayerPrefs.SetInt("FirstPurchaseButtonShow" , 1);
        }
    }


	public static void CheckAllButtonState()
	{
		// FindObjectsOfType returns only active objects, so this re-evaluates the buttons that are
		// currently shown.
		FirstPurchaseRewardButton[] allButton = GameObject.FindObjectsOfType<FirstPurchaseRewardButton>();
		for(int i = 0 ; i < allButton.Length ; i++)
		{
			allButton[i].CheckButtonState();
		}
	}

}
