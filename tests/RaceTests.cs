/*
 * Tests the race scene. The constructor loads PlayGame, and hit or bump commands send trigger and
 * collision events to a car from a new object named and tagged by the command. Each wait adds 30
 * frames a second. The tests read the static values of LapTimer and GUI_Script, the stored
 * preferences and the cars' components.
 */
using UnityEngine;
using Xunit;

public class RaceTests : HostTest
{
	public RaceTests()
	{
		Run("load PlayGame");
	}

	private void PassCheckPointsAndFinish()
	{
		// Passes the three checkpoints out of order, then waits one second before crossing the
		// finish.
		Run("hit Sedan 2 CheckPoint", "hit Sedan 1 CheckPoint", "hit Sedan 3 CheckPoint", "wait 1", "hit Sedan FinishLine Finish");
	}

	[Fact]
	public void PlayerFinishCountsOnlyWithAllCheckPoints()
	{
		// Checkpoint 3 is missing and checkpoint 1 repeats, so the finish does not count.
		Run("hit Sedan 2 CheckPoint", "hit Sedan 1 CheckPoint", "hit Sedan 1 CheckPoint", "hit Sedan FinishLine Finish", "wait 1");
		Assert.Equal("2,1", PlayerPrefs.GetString("Check_Point"));
		Assert.Equal(0, GUI_Script.playerTime);
		Assert.False(LapTimer.isTimeUp);

		PassCheckPointsAndFinish();
		float time = LapTimer.totTime;
		// About 69 frames of 1/30 s have passed since Start, roughly 2.3 s.
		Assert.True(time > 2);
		Assert.Equal(time, GUI_Script.playerTime);
		Assert.True(LapTimer.isTimeUp && LapTimer.isLevelComp);
		Run("wait 1");
		Assert.Equal(time, LapTimer.totTime);
	}

	[Fact]
	public void RivalsRecordTheirTimeAndBrakeByColour()
	{
		Run("hit YellowCar FinishLine Finish", "hit BlackCar FinishLine Finish", "hit BlueCar FinishLine Finish");
		Assert.True(0 < GUI_Script.yellowTime && GUI_Script.yellowTime < GUI_Script.blackTime && GUI_Script.blackTime < GUI_Script.blueTime);
		AICarScript yellow = Get<AICarScript>("YellowCar"), black = Get<AICarScript>("BlackCar"), blue = Get<AICarScript>("BlueCar");
		Assert.Equal(new[] { 20f, 60f, 30f }, new[] { yellow.decellarationSpeed, black.decellarationSpeed, blue.decellarationSpeed });
		float speed = blue.currentSpeed;
		Run("wait 1");
		// Blue slows by 30 a second, and 30 frames of 1/30 s take off exactly 30.
		Assert.Equal(speed - 30, blue.currentSpeed, 2);
		Run("wait 1");
		// Black slows by 60 a second, so two seconds take its 100 below 0, and the speed is
		// clamped at 0.
		Assert.Equal(0, black.currentSpeed);
	}

	[Fact]
	public void CheckPointShowsItsMessageForASecondAndBrakesTheRival()
	{
		Run("hit Sedan 1 CheckPoint");
		Assert.Equal("1 Completed", Get<GUIText>("Notification").text);
		Assert.True(Get<AICarScript>("YellowCar").isBreaking);
		Run("wait 1");
		Assert.Equal("", Get<GUIText>("Notification").text);
	}

	/// <summary>How often WrongSide reads "Wrong Side" at four samples 0.3 s apart.</summary>
	private int WrongSideShown(string from, string to)
	{
		// The new load resets LapTimer's positions, and the 0.1 s wait lets 3 frames pass before
		// sampling starts.
		Run("load PlayGame", "hit Sedan " + from + " Path", "hit Sedan " + to + " Path", "wait 0.1");
		int shown = 0;
		for (int i = 0; i < 4; i++)
		{
			Run("wait 0.3");
			if (Get<GUIText>("WrongSide").text == "Wrong Side")
				shown++;
		}
		return shown;
	}

	[Fact]
	public void WrongSideBlinksWhenDrivingBackwards()
	{
		// Going from 5 to 4 or from 0 to 115 shows the text on two of the four samples; going from
		// 115 to 0 or from 93 to 81 never shows it.
		Assert.Equal(2, WrongSideShown("5", "4"));
		Assert.Equal(0, WrongSideShown("115", "0"));
		Assert.Equal(0, WrongSideShown("93", "81"));
		Assert.Equal(2, WrongSideShown("0", "115"));
	}

	[Fact]
	public void StartLineSetsAndClearsTheStartFlag()
	{
		Run("hit Sedan Start");
		Assert.Equal("1", PlayerPrefs.GetString("start"));
		Run("bump Sedan Start");
		Assert.Equal("", PlayerPrefs.GetString("start"));
	}

	[Fact]
	public void DustStopsOnTheRoadAndStartsOnTheTerrain()
	{
		ParticleSystem dust = Get<ParticleSystem>("Sedan");
		Run("bump Sedan Road ground");
		Assert.False(dust.enableEmission);
		Run("bump Sedan Terrain");
		Assert.True(dust.enableEmission);
	}

	[Fact]
	public void RaceEndShowsOneAdOfEachKind()
	{
		PassCheckPointsAndFinish();
		Run("wait 1");
		Assert.Equal(1, AdManager.unityAds);
		Assert.Equal(1, AdManager.adMobAds);
	}
}
