/*
 * Builds a small scene of a GameManager, a plane with FlyScript and ConcordeEngineSmog and its two
 * particle systems, and a BreakButton, then steps frames and checks how the button, the plane's
 * speed and the exhaust respond. xUnit makes a new instance for each test, so the constructor
 * rebuilds these objects on the empty scene that the previous test's Dispose left behind. The
 * barrier test adds its own objects alongside them.
 */
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

public class AirplaneTests : SceneTest
{
	ConcordeEngineSmog engine;
	BreakButton button;

	public AirplaneTests()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject plane = new GameObject("Airplane");
		plane.AddComponent<FlyScript>();
		engine = plane.AddComponent<ConcordeEngineSmog>();
		engine.smog = new GameObject("Smog").AddComponent<ParticleSystem>();
		engine.startEngine = new GameObject("StartEngine").AddComponent<ParticleSystem>();
		GameObject buttonObject = new GameObject("BreakButton");
		buttonObject.AddComponent<ObserverCollider>();
		button = buttonObject.AddComponent<BreakButton>();
	}

	[Fact]
	public void BrakeButtonStopsTheFlyingPlaneAndHides()
	{
		// The button is expected hidden after the first frame and shown after 100 more, which at
		// the default 0.02 s step is 2 s of flight.
		Frames(1);
		Assert.False(button.gameObject.activeInHierarchy);
		Frames(100);
		Assert.True(button.gameObject.activeInHierarchy);
		Assert.True(FlyScript.speedAirPlane > 0);

		// Under another name the tap is expected to do nothing: the plane keeps accelerating and
		// the button stays shown, so the test ties the brake to the object's name.
		button.name = "Other";
		DriftScene.Tap(button);
		float speed = FlyScript.speedAirPlane;
		Frames(10);
		Assert.True(FlyScript.speedAirPlane > speed);
		Assert.True(button.gameObject.activeInHierarchy);

		button.name = "BreakButton";
		DriftScene.Tap(button);
		Assert.False(button.gameObject.activeInHierarchy);
		Frames(100);
		Assert.Equal(0, FlyScript.speedAirPlane);
	}

	[Fact]
	public void SmogFollowsThePlanesSpeed()
	{
		Frames(2);
		Assert.True(engine.startEngine.isPlaying);
		Assert.False(engine.smog.isPlaying);
		Frames(40);
		Assert.True(engine.smog.isPlaying);
		Assert.True(FlyScript.speedAirPlane > 1);
		// Speed and smog start speed are read after the same frame, since the check is for exact
		// equality.
		Assert.Equal(FlyScript.speedAirPlane, engine.smog.startSpeed);
	}

	[Fact]
	public void BarrierOpensForACarAndClosesToItsStartingRotation()
	{
		GameObject barrier = new GameObject("Barrier");
		Quaternion closed = barrier.transform.localRotation;
		// The barrier is set to (0, 90, 0) before the gate exists, so that is the rotation the
		// gate is expected to return it to.
		closed.eulerAngles = new Vector3(0, 90, 0);
		barrier.transform.localRotation = closed;
		BarierRoration gate = new GameObject("Gate").AddComponent<BarierRoration>();
		gate.barierGO = barrier;
		gate.openState = new Vector3(0, 90, 80);
		Collider car = new GameObject("Car").AddComponent<Collider>();
		Frames(1);
		// SendMessage calls the trigger handler directly, in place of a physics contact with the
		// car's collider.
		gate.gameObject.SendMessage("OnTriggerEnter", car);
		// 101 frames are 2.02 s at the default step, the time the test allows for the barrier to
		// reach openState.
		Frames(101);
		Assert.Equal(gate.openState, barrier.transform.localRotation.eulerAngles);
		gate.gameObject.SendMessage("OnTriggerExit", car);
		Frames(101);
		Assert.Equal(closed.eulerAngles, barrier.transform.localRotation.eulerAngles);
	}
}
