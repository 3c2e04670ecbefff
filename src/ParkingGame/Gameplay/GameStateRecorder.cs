using UnityEngine;
using System;
using System.Collections.Generic;

namespace ParkingGame.Gameplay
{
	/// <summary>
	/// Records the points each physics step while a round runs; SetTime puts back the latest record at
	/// or before that time and drops the later ones.
	/// </summary>
	public class GameStateRecorder : MonoBehaviour
	{
		private static GameStateRecorder instance;
		public static GameStateRecorder Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType(typeof(GameStateRecorder)) as GameStateRecorder;
				}
				return instance;
			}
		}

		public event Action<float> TimeSet;

		struct Record
		{
			public float time;
			public int totalPoints, currentPoints, currentPointsMultiplier;
		}

		private List<Record> records = new List<Record>();

		/// <summary>
		/// This adds one record per physics step, and only while a round runs, so the times of the
		/// list only ever ascend.
		/// </summary>
		void FixedUpdate ()
		{
			if (!GameManager.Instance.IsGameStarted)
				return;
			PointsManager points = PointsManager.Instance;
			Record record = new Record();
			record.time = Time.time;
			record.totalPoints = points.totalPoints;
			record.currentPoints = points.currentPoints;
			record.currentPointsMultiplier = points.currentPointsMultiplier;
			records.Add(record);
		}

		public void SetTime (float time)
		{
			// Because the times ascend, the last match is the latest record at or before the time.
			int last = records.FindLastIndex(r => r.time <= time);
			// For a time before the first record, nothing changes and TimeSet is not raised.
			if (last < 0)
				return;
			// With five records and last = 2, the records at indices 3 and 4 are dropped, so
			// recording goes on from the restored point.
			records.RemoveRange(last + 1, records.Count - last - 1);
			PointsManager points = PointsManager.Instance;
			points.totalPoints = records[last].totalPoints;
			points.currentPoints = records[last].currentPoints;
			points.currentPointsMultiplier = records[last].currentPointsMultiplier;
			// Listeners run after the points are restored, so they read the restored values.
			if (TimeSet != null)
				TimeSet(time);
		}
	}
}
