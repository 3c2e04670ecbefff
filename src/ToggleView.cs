/*
 * Cycles the camera through the inspector list views on each press. Loading a vehicle resets to
 * the outside Back view with counter 0. A press advances counter unless the camera is in free
 * mode, wraps it to 0 past the end, then applies that entry's type and raises OnToggled.
 */
using UnityEngine;
using ParkingGame.Cameras;
using System;
using System.Collections.Generic;
using ParkingGame.Gameplay;

public class ToggleView : ButtonCommand 
{
	public Action<CameraType> OnToggled;

	[Serializable]
	public struct ViewType
	{
		public CameraType cameraType;
		public RelativeCameraPosition cameraPosition;

		public ViewType(CameraType cameraType, RelativeCameraPosition cameraPosition)
		{
			this.cameraType = cameraType;
			this.cameraPosition = cameraPosition;
		}
	}

	public List<ViewType> views;

	private int counter;

	protected override void Awake()
	{
		base.Awake();
		GameManager.Instance.VehicleLoaded += OnVehicleLoaded;
	}

	void OnDestroy()
	{
		if (GameManager.Instance)
			GameManager.Instance.VehicleLoaded -= OnVehicleLoaded;
	}

	void OnVehicleLoaded()
    {
        CameraSettingsManager.Instance.SetCameraPosition(RelativeCameraPosition.Back);
       CameraSettingsManager.Instance.ChangeCameraType(CameraType.Outside);
        counter = 0;
    }
	protected override void HandlePressed (Button button)
	{
		base.HandlePressed (button);

		if (views.Count == 0)
		{
			return;
		}

		// In free mode the counter stays, so the current entry is applied again.
		if (!CameraSettingsManager.Instance.IsInFreeMode())
			counter++;

		// With three views, counter 2 becomes 3 and wraps to 0.
		if (counter >= views.Count)
		{
			counter = 0;
		}

		CameraSettingsManager.Instance.ChangeCameraType(views[counter].cameraType);

		if (views[counter].cameraType == CameraType.Outside)
		{
			CameraSettingsManager.Instance.SetCameraPosition(views[counter].cameraPosition);
		}
		else
			CameraSettingsManager.Instance.SetCameraPosition(views[0].cameraPosition);


		if (OnToggled != null)
		{
			OnToggled(views[counter].cameraType);
		}
	}

    public void SetCameraAfterAnimation()
    {
       CameraSettingsManager.Instance.SetCameraPosition(views[0].cameraPosition);
    }
}
