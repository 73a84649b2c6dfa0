// Stand-in for the in-app purchase part of the Google Mobile Ads plug-in (GoogleMobileAds.Api): ads
// and billing are not rebuilt. A purchase is answered unpaid unless a test's own call sets pays.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public static class InAppPurchase
	{
		static IInAppPurchaseHandler handler;
		internal static bool pays;
		internal static readonly List<string> finished = new List<string>();

		public static void SetHandler(IInAppPurchaseHandler purchaseHandler)
		{
			handler = purchaseHandler;
		}

		// Runs as the plug-in does when a player taps an in-app purchase offer for the SKU.
		public static string Purchase(string sku)
		{
			if (!handler.IsValidPurchase(sku))
			{
				return "not valid";
			}
			if (!pays)
			{
				return "unpaid";
			}
			handler.OnInAppPurchaseFinished(new Result(sku));
			return "paid";
		}

		class Result : IInAppPurchaseResult
		{
			readonly string sku;

			public Result(string sku)
			{
				this.sku = sku;
			}

			public void FinishPurchase()
			{
				finished.Add(sku);
			}
		}
	}
}
