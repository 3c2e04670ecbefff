/*
 * On Awake, lowers the camera's far clip plane to 1200 when the test flag is set.
 */
using UnityEngine;

public class CameraQualitySettings : MonoBehaviour {
	
	public bool checkForTestSlowDevice = false;
	
	void Awake () {
		if (IsDeviceSlow()) {
			gameObject.GetComponent<Camera>().farClipPlane = 1200;
		}
	}
	
	bool IsDeviceSlow () {
		return checkForTestSlowDevice;
	}
}
