/*
 * Handles in-app purchase callbacks: a finished purchase posts a message to
 * GoogleAddS.OutputMessage, and only the listed SKU validates.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler {

	private readonly string[] validSkus =
	{
		"android.test.purchased",
	};
	
	public GoogleMobileAdsDemoHandler() {
	
	}
	
	public void OnInAppPurchaseFinished(IInAppPurchaseResult result) {
		result.FinishPurchase();		
		GoogleAddS.OutputMessage = "Purchase Succeeded! Credit user here.";
	}
	
	/// <summary>
	/// Exact, case-sensitive match against validSkus; a null sku returns false.
	/// </summary>
	public bool IsValidPurchase(string sku) {
		foreach (string validSku in validSkus) {
			if (sku == validSku) {
				return true;
			}
		}
		
		return false;
	}
	
	public string AndroidPublicKey {
		get {
			return null;
		}
	}
	
}
