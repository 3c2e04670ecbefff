using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no saved preferences, and unloads its scene at the end.
public abstract class SceneTest : IDisposable
{
	public void Dispose()
	{
		Host.UnloadScene();
		PlayerPrefs.DeleteAll();
	}

	protected static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++)
			Host.Step(deltaTime);
	}

	// The plain singletons (quality manager, device performance) start afresh, as on a new launch.
	protected static void NewLaunch()
	{
		typeof(AndroidTools.AndroidQualityChangeManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(Performance.DevicePerformance).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}
