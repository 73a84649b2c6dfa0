/*
 * Checks the menu scene's buttons: the steering picker's panel and flag, loading the race, and the
 * two store links.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SteeringPickerSetsTiltOrTouch()
	{
		// Set before the load so the next asserts show that loading the menu clears the flag and
		// hides the panel.
		GlobalData.isAcc = true;
		TestScene.Load(0);
		Assert.False(TestScene.Object("imgcontroll").activeSelf || TestScene.Object("btnClose").activeSelf);
		Assert.False(GlobalData.isAcc);

		MainSceneController menu = Scenes.Find<MainSceneController>();
		menu.OnControll();
		Assert.True(TestScene.Object("imgcontroll").activeSelf && TestScene.Object("btnTilt").activeSelf
			&& TestScene.Object("btnTouch").activeSelf && TestScene.Object("btnClose").activeSelf);
		menu.OnTilt();
		Assert.True(GlobalData.isAcc);
		Assert.False(TestScene.Object("btnTilt").activeSelf);
		menu.OnControll();
		menu.OnTouch();
		Assert.False(GlobalData.isAcc);
		Assert.False(TestScene.Object("btnTouch").activeSelf);
	}

	[Fact]
	public void PlayLoadsTheRace()
	{
		TestScene.Load(0);
		Scenes.Find<MainSceneController>().OnPlay();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Scenes.Find<PlaySceneController>());
	}

	[Fact]
	public void ReviewAndMoreOpenTheStorePage()
	{
		TestScene.Load(0);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured to count the URL lines and restored in finally, so a failing
		// call leaves later output intact.
		Console.SetOut(output);
		try
		{
			Scenes.Find<MainSceneController>().OnReview();
			Scenes.Find<MainSceneController>().OnMore();
		}
		finally
		{
			Console.SetOut(console);
		}
		string page = "open URL: https://play.google.com/store/apps/developer?id=Sample+Games";
		// Split yields one more piece than there are matches, so 2 means each button opened the
		// page once.
		Assert.Equal(2, output.ToString().Split(page).Length - 1);
	}
}
