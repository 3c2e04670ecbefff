// The host's part: builds the scene, steps its frames, drives the vehicle, delivers taps and a crash,
// and prints what the game computed.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		DriftScene scene = DriftScene.Build();
		PointsManager points = scene.points;
		int banked = 0;
		for (int frame = 1; frame <= 700; frame++)
		{
			float t = frame * 0.02f;
			// Drifts from 1 s to 4 s and from 6 s to 8 s, a crash at 7 s.
			scene.Drive((t > 1 && t < 4) || (t > 6 && t < 8));
			if (frame == 350)
			{
				scene.vehicle.SendMessage("OnCollisionEnter", new Collision());
				Console.WriteLine("t={0:F2}s crash: the drift of {1} points is dropped, multiplier X{2}", t, points.currentPoints, points.currentPointsMultiplier);
			}
			if (frame == 250 || frame == 260)
			{
				DriftScene.Tap(scene.viewButton);
				Console.WriteLine("t={0:F2}s view tapped: camera {1} {2} at {3}", t, scene.cameras.CurrentCamType, scene.cameras.CurrentCameraPosition, scene.cameras.transform.position);
			}
			Host.Step(0.02f);
			if (points.totalPoints != banked)
			{
				banked = points.totalPoints;
				Console.WriteLine("t={0:F2}s points banked: total {1} (text \"{2}\")", t, banked, points.totalPointValueTxt.text);
			}
		}
		Console.WriteLine("round over: game started {0}, total points {1}", scene.manager.IsGameStarted, points.totalPoints);
	}
}
