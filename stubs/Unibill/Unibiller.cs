// Stand-in for Unibill's billing front (plugin not available): no purchase is made, so the event
// is raised only when ZallalinSDK.CompletePurchaseForTest completes one.
using System;
using UnityEngine;

public static class Unibiller
{
	static Unibiller() { Host.Resetting += () => onPurchaseCompleteEvent = null; }

	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	internal static void RaisePurchaseComplete(PurchaseEvent e) { onPurchaseCompleteEvent?.Invoke(e); }
}

/// <summary>A completed purchase.</summary>
public class PurchaseEvent
{
	internal PurchaseEvent() { }
}
