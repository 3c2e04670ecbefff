using UnityEngine;
using System;
using AndroidTools;

namespace Performance
{
	// Slowest first; the numbers are the quality levels 0 to 4.
	public enum DevicePerformanceClass
	{
		Slow = 0,
		Medium_Slow = 1,
		Medium = 2,
		Medium_Fast = 3,
		Fast = 4
	}

	/// <summary>
	/// The device's performance class, decided once by Init from its memory against the quality
	/// manager's limits.
	/// </summary>
	public class DevicePerformance
	{
		public static DevicePerformance Instance
		{
			get
			{
				if (instance == null)
					instance = new DevicePerformance();
				return instance;
			}
		}

		private static DevicePerformance instance;

		public event Action PerformanceInitialized;
		public event Action PerformanceClassChanged;

		public bool IsInitialized { get; private set; }
		public DevicePerformanceClass PerformanceClass { get; private set; }

		public void Init()
		{
			// Init runs once. A later call neither re-reads the memory nor overwrites a class set
			// by SetPerformanceClass, and it raises nothing.
			if (IsInitialized)
				return;
			AndroidQualityChangeManager quality = AndroidQualityChangeManager.Instance;
			// Init only gives Slow, Medium_Slow or Fast. For example, with the medium limit at
			// 2200, 4096 MB gives Fast.
			if (SystemInfo.systemMemorySize < quality.RAM_MemoryToSlowPerformance)
				PerformanceClass = DevicePerformanceClass.Slow;
			else if (SystemInfo.systemMemorySize < quality.RAM_MemoryToMediumPerformance)
				PerformanceClass = DevicePerformanceClass.Medium_Slow;
			else
				PerformanceClass = DevicePerformanceClass.Fast;
			IsInitialized = true;
			if (PerformanceInitialized != null)
				PerformanceInitialized();
		}

		public bool ClassSlowerEqual(DevicePerformanceClass performanceClass)
		{
			// Lower numbers are slower, so any class is slower than or equal to Fast.
			return PerformanceClass <= performanceClass;
		}

		/// <summary>
		/// This raises PerformanceClassChanged even when the class is unchanged, and it leaves
		/// IsInitialized as it is.
		/// </summary>
		public void SetPerformanceClass(DevicePerformanceClass performanceClass)
		{
			PerformanceClass = performanceClass;
			if (PerformanceClassChanged != null)
				PerformanceClassChanged();
		}
	}
}
