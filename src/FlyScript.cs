using UnityEngine;
using ParkingGame.Gameplay;

/// <summary>
/// The airplane: when the round starts it speeds up to its top speed, flies forward and shows the brake
/// button; BreakAirplane brakes it to a stop.
/// </summary>
public class FlyScript : MonoBehaviour
{
	private static FlyScript instance;
	private static FlyScript Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(FlyScript)) as FlyScript;
			}
			return instance;
		}
	}

	public static float speedAirPlane;

	public float topSpeed = 80;
	public float acceleration = 10;
	public float braking = 20;

	private bool flying;
	private bool breaking;

	void Start()
	{
		speedAirPlane = 0;
		GameManager.Instance.GameStarted += HandleGameStarted;
	}

	void OnDestroy()
	{
		if (GameManager.Instance)
			GameManager.Instance.GameStarted -= HandleGameStarted;
	}

	void HandleGameStarted()
	{
		flying = true;
		breaking = false;
		BreakButton.Show();
	}

	public static void BreakAirplane()
	{
		Instance.breaking = true;
	}

	void Update()
	{
		if (breaking)
			speedAirPlane = Mathf.MoveTowards(speedAirPlane, 0, braking * Time.deltaTime);
		else if (flying)
			speedAirPlane = Mathf.MoveTowards(speedAirPlane, topSpeed, acceleration * Time.deltaTime);
		transform.position += Vector3.forward * (speedAirPlane * Time.deltaTime);
	}
}
