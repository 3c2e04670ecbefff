/*
 * Checks the quality choices made at launch and while playing: the level that
 * AndroidQualityChangeManager picks from device memory, a saved choice or parameters read here
 * from environment variables, and saves under "QualitySelected"; the DevicePerformance class that
 * goes with it; the FPS measurement flags; and the tonemapping, draw distance, far clip and frame
 * rate settings. Launch clears both singletons by reflection so each call acts as a fresh start.
 */
using System;
using AndroidTools;
using ParkingGame.Gameplay;
using Performance;
using UnityEngine;
using UnityStandardAssets.CinematicEffects;
using Xunit;

public class QualityTests : SceneTest
{
	// A launch on a device with that much memory: the GameManager starts the quality manager.
	static GameManager Launch(int memory)
	{
		// Order matters: the GameManager starts the quality manager as it is added, so the
		// singletons must already be cleared and the memory set.
		NewLaunch();
		SystemInfo.systemMemorySize = memory;
		return new GameObject("GameManager").AddComponent<GameManager>();
	}

	static int SavedQuality
	{
		// -1 when nothing is saved, so an unsaved level is not confused with level 0.
		get { return PlayerPrefs.GetInt("QualitySelected", -1); }
	}

	[Fact]
	public void DefaultQualityFollowsTheDevicesMemoryAndIsSaved()
	{
		Launch(1000);
		Assert.True(AndroidQualityChangeManager.Instance.isInitialized);
		Assert.Equal(0, SavedQuality);
		// Scene and preferences are cleared between the launches, since a saved level wins over
		// the memory, as the next test shows.
		Host.UnloadScene();
		PlayerPrefs.DeleteAll();
		Launch(4096);
		// 4096 MB is expected to give level 4 and the Fast class, where 1000 MB gave 0.
		Assert.Equal(4, SavedQuality);
		Assert.Equal(DevicePerformanceClass.Fast, DevicePerformance.Instance.PerformanceClass);
	}

	[Fact]
	public void SavedChoiceWinsAndALaterClassChangeIsSaved()
	{
		PlayerPrefs.SetInt("QualitySelected", 2);
		Launch(4096);
		// Saved level 2 goes with Medium, and choosing Medium_Slow saves 1.
		Assert.Equal(DevicePerformanceClass.Medium, DevicePerformance.Instance.PerformanceClass);
		DevicePerformance.Instance.SetPerformanceClass(DevicePerformanceClass.Medium_Slow);
		Assert.Equal(1, SavedQuality);
	}

	[Fact]
	public void RemoteParameterOverridesItsDefaultAndAnEmptyOneKeepsIt()
	{
		// The variables are cleared in finally so they cannot leak into later tests through the
		// process environment.
		Environment.SetEnvironmentVariable("MIN_FPS_TO_CHANGE_QUALITY", "40");
		Environment.SetEnvironmentVariable("RAM_MEMORY_TO_SLOW_PERFORMANCE", "5000");
		try
		{
			Launch(4096);
		}
		finally
		{
			Environment.SetEnvironmentVariable("MIN_FPS_TO_CHANGE_QUALITY", null);
			Environment.SetEnvironmentVariable("RAM_MEMORY_TO_SLOW_PERFORMANCE", null);
		}
		// The FPS threshold takes the variable's 40; the medium memory threshold has no variable
		// and stays 2200; a slow threshold of 5000 MB, above the device's 4096, is expected to
		// give level 0 instead of the 4 that 4096 gave before.
		Assert.Equal(40, AndroidQualityChangeManager.Instance.minFPSToChangeQuality);
		Assert.Equal(2200, AndroidQualityChangeManager.Instance.RAM_MemoryToMediumPerformance);
		Assert.Equal(0, SavedQuality);
	}

	[Fact]
	public void FpsMeasurementRunsOnTheFirstRunOrWhenForced()
	{
		Launch(4096);
		AndroidQualityChangeManager quality = AndroidQualityChangeManager.Instance;
		Assert.True(quality.RunFPSMesurement());
		quality.ChangeFirstRunState(FirstRunState.NotFirstRun);
		Assert.False(quality.RunFPSMesurement());
		// The variable is cleared right after UpdateParameters, so the forced measurement depends
		// on the value read during that call.
		Environment.SetEnvironmentVariable("FORCE_FPS_MEASURE", "true");
		quality.UpdateParameters();
		Environment.SetEnvironmentVariable("FORCE_FPS_MEASURE", null);
		Assert.True(quality.RunFPSMesurement());

		// Before any change the button state reads as -1, which is cast to the enum for the
		// comparison.
		Assert.Equal((ButtonQualityState)(-1), quality.GetLowQualityButtonState());
		quality.ChangeLowQualityButtonState(ButtonQualityState.Shown);
		Assert.Equal(ButtonQualityState.Shown, quality.GetLowQualityButtonState());
	}

	[Fact]
	public void TonemappingIsEnabledOnlyAboveMediumSlow()
	{
		// No launch here: DevicePerformance.Instance is used as it is. The effect starts disabled,
		// so Medium (expected enabled) and Medium_Slow (left disabled) show the difference; the
		// check relies on the enum's order.
		foreach (DevicePerformanceClass performance in new[] { DevicePerformanceClass.Medium_Slow, DevicePerformanceClass.Medium })
		{
			DevicePerformance.Instance.SetPerformanceClass(performance);
			GameObject camera = new GameObject("Camera");
			camera.AddComponent<TonemappingColorGrading>().enabled = false;
			camera.AddComponent<TonemappingEnabler>();
			Frames(1);
			Assert.Equal(performance > DevicePerformanceClass.Medium_Slow, camera.GetComponent<TonemappingColorGrading>().enabled);
		}
	}

	[Fact]
	public void DrawDistanceFollowsTheFpsUntilTheGameFinishes()
	{
		// lodBias is static and not reset by Dispose, so it is set to 1 at the start and put back
		// at the end.
		QualitySettings.lodBias = 1;
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject cameraObject = new GameObject("Camera");
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<PMFPS>();
		ChangeCameraDistanceRealtime distance = cameraObject.AddComponent<ChangeCameraDistanceRealtime>();
		distance.MinFPSThreshold = 30;
		distance.MaxFPSThreshold = 60;
		distance.MinDistance = 300;
		distance.MaxDistance = 2000;
		distance.SpeedFactor = 10;
		distance.MinLODBias = 0.5f;
		distance.MaxLODBias = 2;
		distance.BiasStep = 0.1f;
		distance.biasChangeEnabled = true;

		// A 0.05 s step is 20 frames a second, under MinFPSThreshold 30: after 2 s the far plane
		// is expected to be falling, after 3 s at 300 with lodBias at 0.5; a 0.01 s step, 100 a
		// second and above 60, takes it to 2000, where it stays after FinishGame despite slow
		// frames.
		Frames(40, 0.05f);
		Assert.InRange(camera.farClipPlane, 301, 999);
		Frames(60, 0.05f);
		Assert.Equal(300, camera.farClipPlane);
		Assert.Equal(0.5f, QualitySettings.lodBias);
		Frames(300, 0.01f);
		Assert.Equal(2000, camera.farClipPlane);
		manager.FinishGame();
		Frames(100, 0.05f);
		Assert.Equal(2000, camera.farClipPlane);
		QualitySettings.lodBias = 1;
	}

	[Fact]
	public void SlowFlagCutsTheFarClipTo1200()
	{
		foreach (bool slow in new[] { true, false })
		{
			GameObject cameraObject = new GameObject("Camera");
			// The object is inactive while the components are added, so checkForTestSlowDevice is
			// set before CameraQualitySettings runs on activation: 1200 with the flag, 1000
			// without.
			cameraObject.SetActive(false);
			Camera camera = cameraObject.AddComponent<Camera>();
			cameraObject.AddComponent<CameraQualitySettings>().checkForTestSlowDevice = slow;
			cameraObject.SetActive(true);
			Assert.Equal(slow ? 1200 : 1000, camera.farClipPlane);
		}
	}

	[Fact]
	public void FrameRateIs60AndUncappedWhilePaused()
	{
		GameObject setter = new GameObject("FrameRateSetter");
		setter.AddComponent<FrameRateSetter>();
		// The rate is expected to be 60 as soon as the component is added, with no frame stepped,
		// -1 while paused, and 60 again after.
		Assert.Equal(60, Application.targetFrameRate);
		setter.SendMessage("OnApplicationPause", true);
		Assert.Equal(-1, Application.targetFrameRate);
		setter.SendMessage("OnApplicationPause", false);
		Assert.Equal(60, Application.targetFrameRate);
	}
}
