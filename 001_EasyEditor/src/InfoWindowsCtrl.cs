using UnityEngine;

/// <summary>
/// Short messages through the shared MessageBox. AddInfo calls methodName on target by name when
/// the player accepts; a tip has only an OK button, which accepts too.
/// </summary>
public static class InfoWindowsCtrl
{
	public static void AddInfo(GameObject target, string message, string methodName, bool isTip)
	{
		System.Action accept = () => target.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
		if (isTip)
		{
			MessageBox.ShowTip(message, "OK", accept);
		}
		else
		{
			MessageBox.ShowYesNoDialog(message, "Yes", accept, "No", null);
		}
	}

	public static void AddNoAd()
	{
		MessageBox.ShowTip("No Ad Available");
	}
}
