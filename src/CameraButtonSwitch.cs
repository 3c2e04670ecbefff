/*
 * Steps the camera through a fixed cycle each time the ObserverCollider reports a touch release.
 * From the cabin it goes to the outside Back view; Back goes to the cabin, Free and Center go to
 * Back, and Bonnet goes to Center. The VehicleLoaded subscription is added in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using ParkingGame.Gameplay;


[RequireComponent(typeof(ObserverCollider))]
public class CameraButtonSwitch : MonoBehaviour 
{ 
    ObserverCollider obser;
    
	void Start() 
    {
        obser = GetComponent<ObserverCollider>();
        // Nothing in this class removes this handler.
        obser.TouchUp += Obser_TouchUp;

        ParkingGame.Gameplay.GameManager.Instance.VehicleLoaded += OnVehicleLoaded;
	}

    void OnDestroy()
    {
        ParkingGame.Gameplay.GameManager.Instance.VehicleLoaded -= OnVehicleLoaded;
    }

    void OnVehicleLoaded()
    {

    }

    void Obser_TouchUp(ObserverTouch touch)
    {
        // The camera type is checked first, so in the cabin the outside position is ignored.
        if (ParkingGame.Cameras.CameraSettingsManager.Instance.CurrentCamType == ParkingGame.Cameras.CameraType.Cabin)
        {
			Debug.Log("test1");
            ParkingGame.Cameras.CameraSettingsManager.Instance.SetOutsideCameraPosition(ParkingGame.Cameras.RelativeCameraPosition.Back);
        }
        else
        {
			Debug.Log("test2");
            // Outside positions not listed here leave the camera unchanged.
            switch (ParkingGame.Cameras.CameraSettingsManager.Instance.CurrentCameraPosition)
            {
                case ParkingGame.Cameras.RelativeCameraPosition.Free:
				Debug.Log("free");
                    ParkingGame.Cameras.CameraSettingsManager.Instance.SetOutsideCameraPosition(ParkingGame.Cameras.RelativeCameraPosition.Back);
                    break;
                case ParkingGame.Cameras.RelativeCameraPosition.Back:
				Debug.Log("back");
                    ParkingGame.Cameras.CameraSettingsManager.Instance.ChangeCameraType(ParkingGame.Cameras.CameraType.Cabin);
                    break;
                case ParkingGame.Cameras.RelativeCameraPosition.Bonnet:
				Debug.Log("bonnet");
                    ParkingGame.Cameras.CameraSettingsManager.Instance.SetOutsideCameraPosition(ParkingGame.Cameras.RelativeCameraPosition.Center);
                    break;
                case ParkingGame.Cameras.RelativeCameraPosition.Center:
				Debug.Log("center");
                    ParkingGame.Cameras.CameraSettingsManager.Instance.SetOutsideCameraPosition(ParkingGame.Cameras.RelativeCameraPosition.Back);
                    break;
            }
        }
    }

}
