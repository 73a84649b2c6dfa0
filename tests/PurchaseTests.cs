/*
 * Runs purchases through the handler that the menu's ads script installs on load, and checks the
 * result, the finished list and the message.
 */
using GoogleMobileAds.Api;
using Xunit;

public class PurchaseTests
{
	[Fact]
	public void PaidPurchaseOfTheValidSkuIsFinishedAndCredited()
	{
		TestScene.Load(0);
		GoogleAddS.OutputMessage = null;
		InAppPurchase.pays = true;
		try
		{
			Assert.Equal("paid", InAppPurchase.Purchase("android.test.purchased"));
		}
		finally
		{
			// pays is static, so it is reset even if the assert fails.
			InAppPurchase.pays = false;
		}
		Assert.Contains("android.test.purchased", InAppPurchase.finished);
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleAddS.OutputMessage);
	}

	[Fact]
	public void InvalidSkuIsRefusedAndUnpaidSetsNoMessage()
	{
		TestScene.Load(0);
		GoogleAddS.OutputMessage = null;
		// finished is static and keeps earlier purchases, so only the change in its count is
		// checked.
		int finished = InAppPurchase.finished.Count;
		InAppPurchase.pays = true;
		try
		{
			Assert.Equal("not valid", InAppPurchase.Purchase("android.test.canceled"));
		}
		finally
		{
			InAppPurchase.pays = false;
		}
		Assert.Equal("unpaid", InAppPurchase.Purchase("android.test.purchased"));
		Assert.Null(GoogleAddS.OutputMessage);
		Assert.Equal(finished, InAppPurchase.finished.Count);
	}
}
