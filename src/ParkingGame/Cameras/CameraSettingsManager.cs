using UnityEngine;
using System;
using System.Collections.Generic;

namespace ParkingGame.Cameras
{
	public enum CameraType
	{
		Outside,
		Cabin
	}

	public enum RelativeCameraPosition
	{
		Back,
		Center,
		Bonnet,
		Free
	}

	/// <summary>
	/// Holds the current camera view and puts the camera on its anchor: the cabin anchor in the cabin,
	/// else the anchor of the current position. Free has no anchor and leaves the camera where it is.
	/// </summary>
	public class CameraSettingsManager : MonoBehaviour
	{
		[Serializable]
		public struct PositionAnchor
		{
			public RelativeCameraPosition position;
			public Transform anchor;
		}

		private static CameraSettingsManager instance;
		public static CameraSettingsManager Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType(typeof(CameraSettingsManager)) as CameraSettingsManager;
				}
				return instance;
			}
		}

		public Transform cabinAnchor;
		public List<PositionAnchor> anchors = new List<PositionAnchor>();

		public CameraType CurrentCamType { get; private set; }
		public RelativeCameraPosition CurrentCameraPosition { get; private set; }

		public void ChangeCameraType(CameraType type)
		{
			CurrentCamType = type;
			MoveToAnchor();
		}

		public void SetCameraPosition(RelativeCameraPosition position)
		{
			CurrentCameraPosition = position;
			MoveToAnchor();
		}

		public void SetOutsideCameraPosition(RelativeCameraPosition position)
		{
			CurrentCamType = CameraType.Outside;
			SetCameraPosition(position);
		}

		public bool IsInFreeMode()
		{
			return CurrentCameraPosition == RelativeCameraPosition.Free;
		}

		void MoveToAnchor()
		{
			Transform anchor = CurrentCamType == CameraType.Cabin ? cabinAnchor
				: anchors.Find(a => a.position == CurrentCameraPosition).anchor;
			if (anchor != null)
				transform.position = anchor.position;
		}
	}
}
