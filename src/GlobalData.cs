/// <summary>
/// The game's state shared across the scene scripts and kept across scene loads.
/// </summary>
public static class GlobalData
{
	public static int GameScene;
	public static int iDragonNo, iEagleNo, iJaguarNo, iTigerNo, iPetiteXS;
	public static int iLapNo;
	// The HUD, the checkpoint rewards and the ranking board act only for levels and cars 1 to 5.
	public static int iLevelNo = 1;
	public static int iCarNo = 1;
	public static int iSLD, iShieldNo, iCoin, iShieldAll;
	public static bool BannerBool, LateAD, isAcc, isFinish;
	// Nothing turns sound on, and every button plays only when it is set.
	public static bool isSound = true;
}
