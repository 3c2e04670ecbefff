/*
 * Keeps the device quality choice in PlayerPrefs and loads quality thresholds, with remote values
 * overriding the built-in defaults. Init sets the defaults and then waits for two sources,
 * DevicePerformance and PluginManager, in either order; each handler sets its own flag and calls
 * PartInitialized. Only when both flags are set does InitializeDone push the saved class into
 * DevicePerformance, start listening for class changes and raise IsInitializedEvent. The FPS-check
 * and button-state helpers read and write their own PlayerPrefs keys.
 */
using UnityEngine;
using Performance;
using System;
using UnityStandardAssets.ImageEffects;
namespace AndroidTools
{
	public class AndroidQualityChangeManager
	{
		/// <summary>
		/// Created on first access and shared from then on, so every caller reads the same
		/// thresholds and flags.
		/// </summary>
		public static AndroidQualityChangeManager Instance
		{
			get
			{
				if (instance == null)
					instance = new AndroidQualityChangeManager();
				return instance;
			}
		}

		private static AndroidQualityChangeManager instance;

		#region Parameters  

		private bool forceFPSMeasure = false;

		public float minFPSToMediumQuality{ get; private set; }

		public float minFPSToChangeQuality{ get; private set; }

		public float minFPSInMenuToSlowQuality{ get; private set; }

		public float minFPSInMenuToMediumQuality{ get; private set; }

		public int mediumQualityName{ get; private set; }

		public int slowQualityName{ get; private set; }

		public int maxPerformanceLevel{ get; private set; }

		public bool doFPSMesurement{ get; private set; }

		public int RAM_MemoryToSlowPerformance{ get; private set; }

		public int RAM_MemoryToMediumPerformance{ get; private set; }

		#endregion 

		/// <summary>
		/// PlayerPrefs keys; renaming any of them drops the value already stored on devices.
		/// </summary>
		private string stringFirstRunFPSCheck = "FirstRunFPSCheck";
		private string lowQualityButtonState = "LowQualityButtonState";
		private string QualitySelected = "QualitySelected";
		private bool initializationPluginManager = false;
		private bool initializationDevicePerformance = false;
		/// <summary>
		/// Holds a DevicePerformanceClass as an int; -1 only briefly, before a default is picked.
		/// </summary>
		private int currentQuality;

		public bool isInitialized{ get; private set; }

		/// <summary> Сеттим все изначальные значения, вызываем инит девайс перфоманс </summary>
		public void Init()
		{
			isInitialized = false;
			// Defaults go in first, so the thresholds are usable even if the remote config never
			// arrives.
			SetupStandardValues(); 
			if (DevicePerformance.Instance.IsInitialized)
				DevicePerformanceInitialized();
			else
				DevicePerformance.Instance.PerformanceInitialized += DevicePerformanceInitialized;

			if (PluginManager.IsPluginManagerReady)
				UpdateParameters();
			else
				PluginManager.PluginManagerIsReadyEvent += UpdateParameters;
		}

		private void SetupStandardValues()
		{  
			minFPSToChangeQuality = 35;
			mediumQualityName = 3;
			slowQualityName = 0; 
			doFPSMesurement = false;
			minFPSInMenuToSlowQuality = 30;
			minFPSInMenuToMediumQuality = 45;
			RAM_MemoryToSlowPerformance = 1400;
			RAM_MemoryToMediumPerformance = 2200;
		}

		/// <summary>
		/// Обновляем параметры значениями из ремоут конфига.
		/// </summary>
		internal void UpdateParameters()
		{
			// Only these three thresholds and the force flag come from the remote config; all
			// other parameters keep their defaults.
			minFPSToChangeQuality = ReadFloatParameter("MIN_FPS_TO_CHANGE_QUALITY", minFPSToChangeQuality);
			RAM_MemoryToSlowPerformance = ReadIntParameter("RAM_MEMORY_TO_SLOW_PERFORMANCE", RAM_MemoryToSlowPerformance);
			RAM_MemoryToMediumPerformance = ReadIntParameter("RAM_MEMORY_TO_MEDIUM_PERFORMANCE", RAM_MemoryToMediumPerformance);

			ReadBoolParameter("FORCE_FPS_MEASURE", out forceFPSMeasure);
			initializationPluginManager = true;
			PartInitialized();
		}

		private void PartInitialized()
		{
			// Both parts must report before the manager counts as initialized, whichever event
			// arrives first.
			isInitialized = initializationPluginManager && initializationDevicePerformance;
			if (isInitialized)
				InitializeDone();
		}

		private void InitializeDone()
		{
			///присваиваю текущий квалити, потом слежу за её значением, чтобы при необходимости менять значения в Player Prefs
			if (currentQuality != (int)DevicePerformance.Instance.PerformanceClass)
				DevicePerformance.Instance.SetPerformanceClass((DevicePerformanceClass)currentQuality);
			// From here on, every class change is written back to PlayerPrefs by
			// PerformanceClassChangedHandler.
			DevicePerformance.Instance.PerformanceClassChanged += PerformanceClassChangedHandler;
			OnInit();
		}

		public event System.Action IsInitializedEvent;

		public virtual void OnInit()
		{
			if (IsInitializedEvent != null)
			{
				IsInitializedEvent();
			}
		}

		private void DevicePerformanceInitialized()
		{
			// Unsubscribes itself so a later PerformanceInitialized event cannot run this setup
			// again.
			DevicePerformance.Instance.PerformanceInitialized -= DevicePerformanceInitialized;
			// A value of -1 means no saved choice yet; the default becomes Slow for Slow or slower
			// devices and Fast otherwise, and is saved at once.
			currentQuality = PlayerPrefs.GetInt(QualitySelected, -1);

			if (currentQuality == -1)
			{
				if (DevicePerformance.Instance.ClassSlowerEqual(DevicePerformanceClass.Slow))
					currentQuality = (int)DevicePerformanceClass.Slow;
				else
					currentQuality = (int)DevicePerformanceClass.Fast;

				PlayerPrefs.SetInt(QualitySelected, currentQuality);
			}
			// This flag and the plugin flag are each set once; PartInitialized checks both.
			initializationDevicePerformance = true;
			PartInitialized();
		}

		private void PerformanceClassChangedHandler()
		{
			// Mirrors the new class into PlayerPrefs, so the next DevicePerformanceInitialized
			// restores it.
			currentQuality = (int)DevicePerformance.Instance.PerformanceClass;
			PlayerPrefs.SetInt(QualitySelected, currentQuality);
		}
		
		/// <summary>
		/// Считываем флоат параметр
		/// </summary>
		private float ReadFloatParameter(string parameterName, float startValue)
		{
			float resultValue = startValue;
			// An empty remote value, or one that does not parse, keeps the default.
			if (PluginManager.GetRemoteParameter(parameterName) != string.Empty)
				if (!float.TryParse(PluginManager.GetRemoteParameter(parameterName), out resultValue))
					resultValue = startValue;
			
			return resultValue;
		}

		/// <summary>
		/// Считываем инт параметр 
		/// </summary>
		private int ReadIntParameter(string parameterName, int startValue)
		{
			int resultValue = startValue;
			// int.TryParse writes 0 to the out value on failure, so startValue is restored; "abc"
			// gives startValue, not 0.
			if (PluginManager.GetRemoteParameter(parameterName) != string.Empty)
				if (!int.TryParse(PluginManager.GetRemoteParameter(parameterName), out resultValue))
					resultValue = startValue;
			
			return resultValue;
		}
		
		/// <summary>
		/// Считываем бул из параметра с ремоут конфига
		/// </summary>
		private void ReadBoolParameter(string parameterName, out bool valueToChange)
		{
			// Case-insensitive match: "true" and "True" give true, while "1" or "yes" give false.
			valueToChange = (PluginManager.GetRemoteParameter(parameterName).ToUpper() == "TRUE");
		}
		
		#region FPS_Mesurement 

		internal bool RunFPSMesurement()
		{
			// True if any one of the three holds; the first-run state counts as FirstRun until
			// ChangeFirstRunState stores another value.
			return (doFPSMesurement || forceFPSMeasure || GetFirstRunState() == FirstRunState.FirstRun);
		}

		#endregion 
		
		#region FirstRunCheck 

		internal FirstRunState GetFirstRunState()
		{
			return (FirstRunState)PlayerPrefs.GetInt(stringFirstRunFPSCheck, (int)FirstRunState.FirstRun);
		}

		internal void ChangeFirstRunState(FirstRunState state)
		{
			PlayerPrefs.SetInt(stringFirstRunFPSCheck, (int)state);
		}

		internal void ChangeLowQualityButtonState(ButtonQualityState state)
		{
			PlayerPrefs.SetInt(lowQualityButtonState, (int)state);
		}
		
		internal ButtonQualityState GetLowQualityButtonState()
		{
			// When nothing was saved, the result is -1 cast to ButtonQualityState.
			return (ButtonQualityState)PlayerPrefs.GetInt(lowQualityButtonState, -1);
		}

		#endregion

	}
}
