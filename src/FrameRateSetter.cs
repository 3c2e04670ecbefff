/*
 * Survives scene loads, asks for 60 fps, sets -1 while the app is paused and restores 60 on
 * resume.
 */
using UnityEngine;

public class FrameRateSetter : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(transform.gameObject);
		Application.targetFrameRate = 60;
	}
	
	void OnApplicationPause (bool pauseStatus) 
	{
		if(pauseStatus)
		{
			Application.targetFrameRate = -1;
		}
		else
		{
			Application.targetFrameRate = 60;
		}
	}
}
