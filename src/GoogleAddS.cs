using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The menu scene's ads script: hands the game's purchase handler to the ads plug-in, and keeps the
/// message that the handler leaves for the player.
/// </summary>
public class GoogleAddS : MonoBehaviour
{
	public static string OutputMessage;

	void Start()
	{
		InAppPurchase.SetHandler(new GoogleMobileAdsDemoHandler());
	}
}
