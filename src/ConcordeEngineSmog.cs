using UnityEngine;

public class ConcordeEngineSmog : MonoBehaviour {
	private static ConcordeEngineSmog instance;
	public static ConcordeEngineSmog Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof ( ConcordeEngineSmog )) as ConcordeEngineSmog;
			}
			return instance;
		}
	}
	
	//particle system for Concorde engine smog
	public ParticleSystem smog;
	
	// Use this for initialization
	void Start () {
		// Subscribed in Start, so GameManager must already exist by then.
		ParkingGame.Gameplay.GameManager.Instance.GameStarted += HandleGameStarted;
	}
	
	bool isShow = false;
	private void HandleGameStarted ()
	{
		// isShow is set before the smog plays, so from the next frame on Update overrides the
		// startSpeed of 1 set in StartEngine.
		isShow = true;
		startEngine.Play();
		Invoke( "StartEngine", 0.6f );
	}
	
	void StartEngine()
	{
		smog.startSpeed = 1;
		smog.startSize=0.1f;
		smog.Play();
	}
	
	public ParticleSystem startEngine;
	//simulate emitting smog and changing its speed as the airplane speed changes
	// Update is called once per frame
	void Update () {
		if (isShow) {
			// The particle speed follows the plane's speed every frame.
			smog.startSpeed = FlyScript.speedAirPlane;
			smog.startSize = 0.1f;
		}
	}
}
