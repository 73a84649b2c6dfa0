/*
 * Checks the sort behind the ranking board and the board itself: rows ordered by the cars' counts,
 * the player's row, its position texts and sprites, and the lap text.
 */
using UnityEngine;
using Xunit;

public class RankingTests
{
	[Fact]
	public void SortPutsLowestCountFirstAndNeverSwapsTiedCars()
	{
		Employee[] cars = {
			new Employee("Dragon", 3), new Employee("Eagle", 5), new Employee("Jaguar", 1),
			new Employee("Tiger", 4), new Employee("PetiteXS", 2)};
		// Ascending by count: 1 Jaguar, 2 PetiteXS, 3 Dragon, 4 Tiger, 5 Eagle.
		BubbleSorter.Sort(cars, new CompareOp(Employee.RhsIsGreater));
		Assert.Equal(new[] { "Jaguar", "PetiteXS", "Dragon", "Tiger", "Eagle" }, System.Array.ConvertAll(cars, c => c.ToString()));

		Employee[] tied = { new Employee("A", 2), new Employee("B", 2), new Employee("C", 2) };
		// Equal counts keep their input order, so the sort is stable.
		BubbleSorter.Sort(tied, new CompareOp(Employee.RhsIsGreater));
		Assert.Equal(new[] { "A", "B", "C" }, System.Array.ConvertAll(tied, c => c.ToString()));
	}

	[Fact]
	public void BoardFollowsTheCountsForTheChosenCarEachSecond()
	{
		GlobalData.iEagleNo = 9;
		TestScene.Load(1, car: 2);
		// Start resets the counts, so the player's car in slot 1 shows 4th.
		Assert.Equal("4 Player", TestScene.Text("txtNo4"));
		Assert.Equal("4/5", TestScene.Text("txtPos"));
		Assert.Equal("imgPlayer", TestScene.Sprite("imgBg4"));

		GlobalData.iEagleNo = 5;
		GlobalData.iDragonNo = 3;
		// One second lets the board refresh; it lists the highest count first, so Eagle's 5, the
		// player's with car 2, tops Dragon's 3 and the position reads 1st.
		Scenes.Wait(1);
		Assert.Equal("1 Player", TestScene.Text("txtNo1"));
		Assert.Equal("2 Dragon", TestScene.Text("txtNo2"));
		Assert.Equal("1/5", TestScene.Text("txtPos"));
		Assert.Equal("1st", TestScene.Text("txtPos2"));
		Assert.Equal("imgPlayer", TestScene.Sprite("imgBg1"));
		Assert.Equal("imgOther", TestScene.Sprite("imgBg4"));

		// A name typed in place of the default still marks the player's row.
		Scenes.Find<MainEntryPoint>().stringToEdit = "Sam";
		GlobalData.iEagleNo = 0;
		Scenes.Wait(1);
		Assert.Equal("5 Sam", TestScene.Text("txtNo5"));
		Assert.Equal("5/5", TestScene.Text("txtPos"));
		Assert.Equal("imgPlayer", TestScene.Sprite("imgBg5"));
	}

	[Fact]
	public void CarOutsideOneToFiveLeavesTheBoardButKeepsRefreshing()
	{
		TestScene.Load(1, car: 5);
		// With car 6 the board still reorders each second: once Tiger's count rises, Dragon is the
		// last row.
		GlobalData.iCarNo = 6;
		GlobalData.iTigerNo = 7;
		Scenes.Wait(1);
		Assert.Equal("5 Dragon", TestScene.Text("txtNo5"));
		Assert.Equal("1 Player", TestScene.Text("txtNo1"));

		GlobalData.iCarNo = 5;
		Scenes.Wait(1);
		Assert.Equal("1 Tiger", TestScene.Text("txtNo1"));
	}

	[Fact]
	public void LapTextIsTheLapOverTheLevel()
	{
		// Load does not reset iLapNo, so it is set first; a lap of 4 at level 3 is expected as
		// 1/3, and 2 as 2/3.
		GlobalData.iLapNo = 4;
		TestScene.Load(1, level: 3);
		Scenes.Wait(Scenes.frame);
		Assert.Equal("1/3", TestScene.Text("txtLapNo"));
		GlobalData.iLapNo = 2;
		Scenes.Wait(Scenes.frame);
		Assert.Equal("2/3", TestScene.Text("txtLapNo"));
	}
}
