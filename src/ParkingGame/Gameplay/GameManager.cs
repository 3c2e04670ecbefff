using UnityEngine;
using System;
using System.Collections;
using AndroidTools;
using Performance;

namespace ParkingGame.Gameplay
{
	/// <summary>
	/// The game's flow: the level loads one frame after the scene starts (vehicle, then level, then the
	/// round, as this code has no start menu), the round ends when its time is up or FinishGame is
	/// called, and RestartGame loads the level again.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		private static GameManager instance;
		public static GameManager Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				}
				return instance;
			}
		}

		public event Action LevelLoaded;
		public event Action VehicleLoaded;
		public event Action GameStarted;
		public event Action GameFinished;
		public event Action GameRestart;
		public event Action TimeUp;

		//the player's vehicle
		public GameObject Vehicle;
		//round time in seconds
		public float roundTime = 120;

		private float endTime;

		public bool IsLevelLoaded { get; private set; }
		public bool IsGameStarted { get; private set; }

		void Awake ()
		{
			AndroidQualityChangeManager.Instance.Init();
			DevicePerformance.Instance.Init();
		}

		void Start ()
		{
			StartCoroutine(LoadLevel());
		}

		IEnumerator LoadLevel ()
		{
			IsLevelLoaded = false;
			IsGameStarted = false;
			// A level load ends after every Start has run.
			yield return null;
			if (VehicleLoaded != null)
				VehicleLoaded();
			IsLevelLoaded = true;
			if (LevelLoaded != null)
				LevelLoaded();
			endTime = Time.time + roundTime;
			IsGameStarted = true;
			if (GameStarted != null)
				GameStarted();
		}

		void Update ()
		{
			if (IsGameStarted && Time.time >= endTime)
			{
				if (TimeUp != null)
					TimeUp();
				FinishGame();
			}
		}

		public void FinishGame ()
		{
			IsGameStarted = false;
			if (GameFinished != null)
				GameFinished();
		}

		public void RestartGame ()
		{
			if (GameRestart != null)
				GameRestart();
			StartCoroutine(LoadLevel());
		}
	}
}
