// Stand-in for the in-app billing plug-in: every purchase is refused as unpaid and a restore
// finds nothing. Only a test's own call raises a success.
using System;
using UnityEngine;

public class GooglePlugin : MonoBehaviour
{
	public void BuyProduct(string productId) { Debug.Log("[billing stand-in] BuyProduct " + productId + ": not paid"); }
	public void RestorePurchases() { Debug.Log("[billing stand-in] RestorePurchases: nothing to restore"); }
}

public static class IAPPlugin
{
	public static event Action<string, string, float> onPurchaseSuccessfullEvent;
	public static event Action<string, string, float> onRestorePurchasesEvent;

	/// <summary>For tests only: what the store would send after a paid purchase.</summary>
	public static void RaisePurchaseSuccessForTest(string category, string productId, float value)
	{
		if (onPurchaseSuccessfullEvent != null)
			onPurchaseSuccessfullEvent(category, productId, value);
	}
}
