// The scene that the example plays, built from the game's own components and wired as the scene's
// inspector wires them (Awake runs as each component is added, so the GameManager comes first).
using System.Collections.Generic;
using UnityEngine;
using ParkingGame.Cameras;
using ParkingGame.Gameplay;

public class DriftScene
{
	public GameObject vehicle;
	public List<Wheel> wheels = new List<Wheel>();
	public GameManager manager;
	public PointsManager points;
	public CameraSettingsManager cameras;
	public ToggleView viewButton;

	static exSpriteFont Text(string name)
	{
		GameObject go = new GameObject(name);
		// Each text carries an animation; the zone tests read the bonus text's animation time.
		go.AddComponent<GameObjectAnimation>();
		return go.AddComponent<exSpriteFont>();
	}

	static Transform Anchor(string name, float z)
	{
		Transform anchor = new GameObject(name).transform;
		anchor.position = new Vector3(0, 2, z);
		return anchor;
	}

	public static DriftScene Build()
	{
		DriftScene scene = new DriftScene();
		scene.vehicle = new GameObject("Vehicle");
		// Drive reads a Rigidbody from this object to set the speed, so one has to be on the
		// vehicle once it is built.
		scene.vehicle.AddComponent<Car>();
		// The order sets the list indices: wheels[2] is RearLeft, the first powered wheel, which
		// the debug-stats test relies on.
		foreach (string name in new[] { "FrontLeft", "FrontRight", "RearLeft", "RearRight" })
		{
			Wheel wheel = new GameObject(name).AddComponent<Wheel>();
			wheel.transform.parent = scene.vehicle.transform;
			wheel.isPowered = name.StartsWith("Rear");
			scene.wheels.Add(wheel);
		}

		GameObject game = new GameObject("GameManager");
		scene.manager = game.AddComponent<GameManager>();
		// Set after AddComponent, so the GameManager's Awake has already run without the vehicle.
		scene.manager.Vehicle = scene.vehicle;
		scene.manager.roundTime = 12;
		game.AddComponent<GameStateRecorder>();
		game.AddComponent<MessageDisplayManager>().messageTxt = Text("MessageTxt");

		PointsManager points = new GameObject("PointsManager").AddComponent<PointsManager>();
		points.totalPointValueTxt = Text("TotalPointValueTxt");
		points.currentPointValueTxt = Text("CurrentPointValueTxt");
		points.currentMultiplierTxt = Text("CurrentMultiplierTxt");
		points.bonusPointValueTxt = Text("BonusPointValueTxt");
		points.multiplierBar = new GameObject("MultiplierBar").transform;
		points.debugTitles = new GameObject("DebugTitles");
		points.slipAngle = Text("SlipAngle");
		points.slipRatio = Text("SlipRatio");
		points.slipVelo = Text("SlipVelo");
		points.lateralSlip = Text("LateralSlip");
		points.carVelocity = Text("CarVelocity");
		// Drive(true) gives slip angle 20 and ratio 0.3 at speed 12, above these start values.
		// Drive(false) gives angle 1 and ratio 0, below the end values.
		points.startVelocity = 5;
		points.endVelocity = 3;
		points.startAngle = 10;
		points.endAngle = 5;
		points.endAngleDurationTime = 0.5f;
		points.startSlipRatio = 0.1f;
		points.velocityFactor = 1;
		points.angleFactor = 1;
		points.slipVelocityFactor = 1;
		points.lateralSlipFactor = 1;
		points.addMultiplierTimeInterval = 1;
		scene.points = points;

		GameObject cameraObject = new GameObject("Camera");
		cameraObject.AddComponent<Camera>();
		scene.cameras = cameraObject.AddComponent<CameraSettingsManager>();
		scene.cameras.cabinAnchor = Anchor("CabinAnchor", 0.5f);
		foreach (RelativeCameraPosition position in new[] { RelativeCameraPosition.Back, RelativeCameraPosition.Center, RelativeCameraPosition.Bonnet })
		{
			CameraSettingsManager.PositionAnchor anchor = new CameraSettingsManager.PositionAnchor();
			anchor.position = position;
			// The enum's numbers place the anchors on the z axis: Back at -6, Center at -3 and
			// Bonnet at 0. The cabin anchor is at 0.5.
			anchor.anchor = Anchor(position + "Anchor", -6 + 3 * (int)position);
			scene.cameras.anchors.Add(anchor);
		}

		scene.viewButton = new GameObject("ToggleViewButton").AddComponent<ToggleView>();
		// A tap moves to the next view in this order and wraps round. The camera tests expect
		// Cabin/Back first, then Outside/Bonnet, then Outside/Back.
		scene.viewButton.views = new List<ToggleView.ViewType> {
			new ToggleView.ViewType(CameraType.Outside, RelativeCameraPosition.Back),
			new ToggleView.ViewType(CameraType.Cabin, RelativeCameraPosition.Back),
			new ToggleView.ViewType(CameraType.Outside, RelativeCameraPosition.Bonnet)
		};
		return scene;
	}

	// The vehicle physics' part: the speed and the tyres' slip, sliding or rolling straight.
	public void Drive(bool drifting)
	{
		// A speed of 12 along z is what the debug text shows as "CAR VELOCITY 12.00".
		vehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
		foreach (Wheel wheel in wheels)
		{
			wheel.slipAngle = drifting ? 20 : 1;
			wheel.slipRatio = drifting ? 0.3f : 0;
			wheel.slipVelo = drifting ? 4 : 0;
			wheel.lateralSlip = drifting ? -2 : 0;
		}
	}

	// A touch pressed and released on the object, as the host reports it to the collider.
	public static void Tap(Component target)
	{
		// Down is sent before Up, as a real tap reports them.
		target.gameObject.SendMessage("OnMouseDown");
		target.gameObject.SendMessage("OnMouseUp");
	}
}
