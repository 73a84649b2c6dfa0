/*
 * Drives the race scene frame by frame and checks the HUD, the checkpoint rewards, pause, reloads
 * and the finish screen through object names and texts.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void HudShowsSpeedShieldsAndTheLevelsCoins()
	{
		TestScene.Load(1, level: 4);
		Scenes.Find<RCCCarControllerV2>().speed = 87.2f;
		GlobalData.iShieldNo = 2;
		// Two frames let Update run; a speed of 87.2 is expected as 88, rounded up.
		Scenes.Wait(2 * Scenes.frame);
		Assert.Equal("Speed : 88", TestScene.Text("txtSpeed"));
		Assert.Equal("2/3", TestScene.Text("txtShield"));
		// At level 4, two shields are expected to show 800 coins and three 1200; the more button
		// hides once shields reach 3.
		Assert.Equal("800", TestScene.Text("txtCoin"));
		Assert.True(TestScene.Object("imgShield2").activeSelf);
		Assert.False(TestScene.Object("imgShield3").activeSelf);
		Assert.True(TestScene.Object("btnMore").activeSelf);

		GlobalData.iShieldNo = 3;
		Scenes.Wait(Scenes.frame);
		Assert.Equal("1200", TestScene.Text("txtCoin"));
		Assert.True(TestScene.Object("imgShield3").activeSelf);
		Assert.False(TestScene.Object("btnMore").activeSelf);
	}

	[Fact]
	public void CheckPointSavesTheLevelsCoinsAndShields()
	{
		TestScene.Load(1, level: 3);
		PlaySceneController race = Scenes.Find<PlaySceneController>();
		int coins = PlayerPrefs.GetInt("iCoin");
		// Level 3 adds 300 coins and saves one shield under its level key.
		race.CheckPoint();
		Assert.Equal(coins + 300, PlayerPrefs.GetInt("iCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("iShieldT1L3"));

		PlayerPrefs.SetInt("iShieldT1L2", 3);
		// Level 2 with 3 shields already saved: the shield count becomes 2, the saved 3 stays, and
		// 200 coins are added, for 500 in all.
		GlobalData.iLevelNo = 2;
		race.CheckPoint();
		Assert.Equal(2, GlobalData.iShieldNo);
		Assert.Equal(3, PlayerPrefs.GetInt("iShieldT1L2"));
		Assert.Equal(coins + 500, PlayerPrefs.GetInt("iCoin"));

		// Level 6 is outside 1 to 5, so neither shields nor coins change.
		GlobalData.iLevelNo = 6;
		race.CheckPoint();
		Assert.Equal(2, GlobalData.iShieldNo);
		Assert.Equal(coins + 500, PlayerPrefs.GetInt("iCoin"));
	}

	[Fact]
	public void PauseHoldsTheRaceAndTheBoardUntilContinue()
	{
		TestScene.Load(1);
		RCCCarControllerV2 car = Scenes.Find<RCCCarControllerV2>();
		Scenes.Find<PlaySceneController>().OnPause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(TestScene.Object("CanvasPause").activeSelf);
		Assert.True(car.stopped);

		GlobalData.iDragonNo = 5;
		// With time scale 0 the board is not refreshed: two seconds on it still has not followed
		// the new count, and only after Continue and one more second does it show 1/5.
		Scenes.Wait(2);
		Assert.Equal("5/5", TestScene.Text("txtPos"));

		Scenes.Find<PlaySceneController>().OnContinue();
		Assert.Equal(1, Time.timeScale);
		Assert.False(TestScene.Object("CanvasPause").activeSelf);
		Assert.False(car.stopped);
		Scenes.Wait(1);
		Assert.Equal("1/5", TestScene.Text("txtPos"));
	}

	[Fact]
	public void RestartMenuAndRetryReloadWithTimeRunning()
	{
		TestScene.Load(1);
		PlaySceneController race = Scenes.Find<PlaySceneController>();
		race.OnPause();
		// Reloading gives a new controller, and time must run again even though the race was
		// paused.
		race.OnRestart();
		Assert.NotSame(race, Scenes.Find<PlaySceneController>());
		Assert.Equal(1, Time.timeScale);
		Assert.False(TestScene.Object("CanvasPause").activeSelf);

		Scenes.Find<PlaySceneController>().OnPause();
		Scenes.Find<PlaySceneController>().OnMenu();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		TestScene.Load(1);
		race = Scenes.Find<PlaySceneController>();
		race.OnPause();
		Scenes.Find<MainEntryPoint>().OnRetry();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(race, Scenes.Find<PlaySceneController>());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextReloadsTheRaceOnTheNextLevel()
	{
		TestScene.Load(1, level: 2);
		// Time is stopped first so the check at the end shows that OnNext restores it.
		Time.timeScale = 0;
		PlaySceneController race = Scenes.Find<PlaySceneController>();
		race.OnNext();
		Assert.Equal(3, GlobalData.iLevelNo);
		Assert.NotSame(race, Scenes.Find<PlaySceneController>());
		Assert.Equal(1, Time.timeScale);
		Assert.False(TestScene.Object("imgLoading").activeSelf);
	}

	[Fact]
	public void FinishOpensTheCompleteScreenOnceAndStopsTime()
	{
		TestScene.Load(1);
		GlobalData.isFinish = true;
		Scenes.Wait(Scenes.frame);
		Assert.True(TestScene.Object("CanvasComplete").activeSelf);
		Assert.False(GlobalData.isFinish);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.Find<RCCCarControllerV2>().stopped);

		// Hiding the screen and stepping again shows that the cleared flag keeps it from
		// reopening.
		TestScene.Object("CanvasComplete").SetActive(false);
		Scenes.Wait(Scenes.frame);
		Assert.False(TestScene.Object("CanvasComplete").activeSelf);
	}
}
