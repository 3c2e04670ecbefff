/*
 * Drives the DriftScene vehicle, drifting with Drive(true) and straight with Drive(false), and
 * checks how PointsManager scores: a drift's points are rounded up to a multiple of 25 and added
 * to totalPoints when it ends, the multiplier climbs during drifts and resets later, a crash drops
 * both, bonus zones add their value times the multiplier, and the recorder, time-up and restart
 * keep texts and totals in step. EndDrift is the shared way to finish a drift and learn its raw
 * points.
 */
using System;
using System.Reflection;
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

public class PointsTests : SceneTest
{
	DriftScene scene = DriftScene.Build();

	PointsManager points
	{
		get { return scene.points; }
	}

	// Drives straight until the running drift ends; returns its points before they were rounded.
	int EndDrift()
	{
		scene.Drive(false);
		int raw = 0;
		// currentPoints is read before each frame is stepped, so raw is the last value seen while
		// the drift was still running; with no drift running the loop body never runs and 0 is
		// returned.
		while (points.IsDrifting)
		{
			raw = points.currentPoints;
			Frames(1);
		}
		return raw;
	}

	[Fact]
	public void DriftIsRoundedUpTo25AndBanked()
	{
		Frames(2);
		scene.Drive(true);
		Frames(50);
		Assert.True(points.IsDrifting);
		int raw = EndDrift();
		// The round-up formula gives the next multiple even for an exact one, so the test needs a
		// raw value that is not a multiple of 25: 137 becomes (5 + 1) × 25 = 150.
		Assert.NotEqual(0, raw % 25);
		Assert.Equal((raw / 25 + 1) * 25, points.totalPoints);
		Assert.Equal(points.totalPoints.ToString(), points.totalPointValueTxt.text);
	}

	[Fact]
	public void DebugStatsShowTheFirstPoweredWheelAndTheStartChecks()
	{
		Frames(2);
		points.showDebugStats = true;
		scene.Drive(false);
		// Wheel 2's angle is expected on the text and wheel 3's is not; the slip angle text turns
		// green and the slip ratio text red.
		scene.wheels[2].slipAngle = 30;
		scene.wheels[3].slipAngle = -2;
		Frames(1);
		Assert.True(points.debugTitles.activeInHierarchy);
		Assert.Equal("SLIP ANGLE 30.00", points.slipAngle.text);
		Assert.Equal("CAR VELOCITY 12.00", points.carVelocity.text);
		Assert.Equal(new Color(0, 1, 0), points.slipAngle.topColor);
		Assert.Equal(new Color(1, 0, 0), points.slipRatio.topColor);
	}

	[Fact]
	public void CrashDropsTheDriftAndTheMultiplier()
	{
		Frames(2);
		scene.Drive(true);
		Frames(120);
		Assert.True(points.currentPointsMultiplier > 1);
		// An empty Collision sent as a message takes the place of hitting something; the drift is
		// dropped without being banked, so the total stays 0.
		scene.vehicle.SendMessage("OnCollisionEnter", new Collision());
		Assert.False(points.IsDrifting);
		Assert.Equal(1, points.currentPointsMultiplier);
		Assert.Equal("X1", points.currentMultiplierTxt.text);
		Assert.Equal(0, points.totalPoints);
	}

	[Fact]
	public void MultiplierClimbsDuringADriftAndResetsSecondsAfterIt()
	{
		Frames(2);
		scene.Drive(true);
		// 160 frames are 3.2 s of drifting; the multiplier is then expected to hold for 240 frames
		// (4.8 s) and be back at 1 within 20 more, with the bar's x scale at 0.
		Frames(160);
		EndDrift();
		int multiplier = points.currentPointsMultiplier;
		Assert.True(multiplier >= 4);
		Assert.Equal("X" + multiplier, points.currentMultiplierTxt.text);
		Frames(240);
		Assert.Equal(multiplier, points.currentPointsMultiplier);
		Frames(20);
		Assert.Equal(1, points.currentPointsMultiplier);
		Assert.Equal(0, points.multiplierBar.localScale.x);
	}

	[Fact]
	public void ZonesAddTheirValueTimesTheMultiplierOnSuccessOnly()
	{
		Frames(2);
		points.currentPointsMultiplier = 3;
		// With multiplier 3 a zone of 100 shows +300 at its start; a failed zone banks nothing, a
		// successful one 300. The donut zone later adds 50 × 3 = 150, making 450.
		points.RectangleDriftZoneStart(100);
		Assert.Equal("+300", points.bonusPointValueTxt.text);
		points.RectangleDriftZoneFail();
		Assert.Equal(0, points.totalPoints);
		points.RectangleDriftZoneStart(100);
		points.RectangleDriftZoneSucess();
		Assert.Equal(300, points.totalPoints);
		Assert.Equal("RectangleDriftZoneSucess", MessageDisplayManager.Instance.messageTxt.text);

		GameObjectAnimation animation = points.bonusPointValueTxt.GetComponent<GameObjectAnimation>();
		points.DonutDriftZoneStart(50);
		Frames(10);
		points.DonutDriftZonePause();
		// Pausing the donut zone is expected to freeze the bonus text's animation, resuming to run
		// it on, and success to rewind it to 0.
		float paused = animation.CurrentTime;
		Frames(10);
		Assert.Equal(paused, animation.CurrentTime);
		points.DonutDriftZoneResume(50);
		Frames(10);
		Assert.True(animation.CurrentTime > paused);
		points.DonutDriftZoneSucess();
		Assert.Equal(450, points.totalPoints);
		Assert.Equal(0, animation.CurrentTime);

		Frames(260);
		Assert.Equal(string.Empty, points.bonusPointValueTxt.text);
		Assert.Equal(string.Empty, MessageDisplayManager.Instance.messageTxt.text);
		// Taking 500 from 450 is expected to stop at 0 rather than go to -50.
		points.DecPoints(500);
		Assert.Equal(0, points.totalPoints);
	}

	[Fact]
	public void RecorderPutsTheRecordedPointsBackOnTheTexts()
	{
		Frames(2);
		scene.Drive(true);
		Frames(50);
		// Time.time after 50 drifting frames is kept; SetTime back to it must bring currentPoints
		// and its text back to a value between 1 and just under the later one.
		float time = Time.time;
		Frames(50);
		int later = points.currentPoints;
		GameStateRecorder.Instance.SetTime(time);
		Assert.InRange(points.currentPoints, 1, later - 1);
		Assert.Equal(points.currentPoints.ToString(), points.currentPointValueTxt.text);
	}

	[Fact]
	public void TimeUpBanksTheRunningDrift()
	{
		// With roundTime 2 the round is expected over after 103 frames, 2.06 s at the default
		// step, and the drift still running then is banked as a multiple of 25.
		scene.manager.roundTime = 2;
		Frames(2);
		scene.Drive(true);
		Frames(101);
		Assert.False(scene.manager.IsGameStarted);
		Assert.False(points.IsDrifting);
		Assert.True(points.totalPoints > 0);
		Assert.Equal(0, points.totalPoints % 25);
	}

	[Fact]
	public void TimeUpSoonAfterADriftEndsBanksItOnce()
	{
		scene.manager.roundTime = 3;
		Frames(2);
		scene.Drive(true);
		Frames(50);
		EndDrift();
		// The drift has already ended and been banked; time running out afterwards must not add it
		// again.
		int banked = points.totalPoints;
		Frames(100);
		Assert.False(scene.manager.IsGameStarted);
		Assert.Equal(banked, points.totalPoints);
	}

	[Fact]
	public void AVehicleLoadedIntoTheLoadedLevelIsScored()
	{
		Frames(2);
		// Reads the private VehicleLoaded field by reflection and calls it as a vehicle load
		// would; if the field were renamed, GetField would give null and the test would fail with
		// a NullReferenceException.
		Action vehicleLoaded = (Action)typeof(GameManager).GetField("VehicleLoaded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene.manager);
		vehicleLoaded();
		scene.Drive(true);
		Frames(50);
		Assert.True(points.IsDrifting);
	}

	[Fact]
	public void RestartStartsThePointsFromZero()
	{
		Frames(2);
		scene.Drive(true);
		Frames(50);
		EndDrift();
		Assert.True(points.totalPoints > 0);
		// Restart is expected to start a new game with totalPoints and its text back at 0.
		scene.manager.RestartGame();
		Frames(2);
		Assert.True(scene.manager.IsGameStarted);
		Assert.Equal(0, points.totalPoints);
		Assert.Equal("0", points.totalPointValueTxt.text);
	}
}
