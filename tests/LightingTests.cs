/*
 * Checks the lighting helpers one at a time on hand-built scenes: static batching of a root's
 * children, removal of lightmaps by graphics API, shadow casting switched by visibility, shadow
 * strength taken from light probes at the vehicle, and the layer filter of ShadowTrigger. Where a
 * test builds a scene twice, Host.UnloadScene between the two keeps the first GameManager and its
 * components out of the second run.
 */
using ParkingGame.Gameplay;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class LightingTests : SceneTest
{
	/// <summary>
	/// The renderer is parented before the batching component is added to the root, so the child is
	/// already there when the component first runs.
	/// </summary>
	static MeshRenderer StaticChild(GameObject root)
	{
		MeshRenderer renderer = new GameObject("Wall").AddComponent<MeshRenderer>();
		renderer.transform.parent = root.transform;
		root.AddComponent<StaticBatchingAfterLevelLoaded>();
		return renderer;
	}

	[Fact]
	public void StaticBatchingWaitsForTheLevelWhereThereIsAGameManager()
	{
		MeshRenderer alone = StaticChild(new GameObject("Static"));
		// Without a GameManager the children are expected batched after one frame; with one,
		// batching waits one frame longer.
		Frames(1);
		Assert.True(alone.isPartOfStaticBatch);
		Host.UnloadScene();

		new GameObject("GameManager").AddComponent<GameManager>();
		MeshRenderer inLevel = StaticChild(new GameObject("Static"));
		Frames(1);
		Assert.False(inLevel.isPartOfStaticBatch);
		Frames(1);
		Assert.True(inLevel.isPartOfStaticBatch);
	}

	[Fact]
	public void LightmapsAreRemovedOnlyOnGLES2()
	{
		foreach (string device in new[] { "OpenGL ES 2.0", "OpenGL ES 3.0" })
		{
			// The field is set before the GameManager is added; ES 3.0 comes last, which leaves
			// the field at its initial value for later tests, since Dispose does not touch it.
			SystemInfo.graphicsDeviceVersion = device;
			new GameObject("GameManager").AddComponent<GameManager>();
			new GameObject("Lightmaps").AddComponent<RemoveLightMapsOnOpenGLES2>();
			MeshRenderer renderer = new GameObject("Wall").AddComponent<MeshRenderer>();
			renderer.lightmapIndex = 3;
			Frames(2);
			// -1 means the renderer has no lightmap; 3 is the index set above, expected to survive
			// on ES 3.0.
			Assert.Equal(device == "OpenGL ES 2.0" ? -1 : 3, renderer.lightmapIndex);
			Host.UnloadScene();
		}
	}

	[Fact]
	public void ShadowsAreOffWhileUnseen()
	{
		GameObject wall = new GameObject("Wall");
		MeshRenderer renderer = wall.AddComponent<MeshRenderer>();
		wall.AddComponent<ShadowDisabler>();
		Frames(1);
		// SendMessage takes the place of the renderer becoming invisible and visible again; the
		// mode is expected to change at once, with no frame stepped between.
		wall.SendMessage("OnBecameInvisible");
		Assert.Equal(ShadowCastingMode.Off, renderer.shadowCastingMode);
		wall.SendMessage("OnBecameVisible");
		Assert.Equal(ShadowCastingMode.On, renderer.shadowCastingMode);
	}

	static SphericalHarmonicsL2 Probe(float r, float g, float b)
	{
		// Unity indexes the coefficients as [channel, coefficient]; only coefficient 0 of red,
		// green and blue is set, the rest stay 0.
		SphericalHarmonicsL2 probe = new SphericalHarmonicsL2();
		probe[0, 0] = r;
		probe[1, 0] = g;
		probe[2, 0] = b;
		return probe;
	}

	[Fact]
	public void ShadowStrengthIsTheProbeAtTheVehicleAtMost07()
	{
		GameObject vehicle = new GameObject("Vehicle");
		vehicle.transform.position = new Vector3(10, 0, 0);
		new GameObject("GameManager").AddComponent<GameManager>().Vehicle = vehicle;
		Light light = new GameObject("Sun").AddComponent<Light>();
		light.gameObject.AddComponent<ShadowIntensitySetter>().activeLight = light;
		LightProbes probes = new LightProbes();
		probes.positions = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0) };
		probes.bakedProbes = new[] { Probe(1, 1, 0.5f), Probe(0.25f, 0.5f, 0.75f) };
		LightmapSettings.lightProbes = probes;
		Frames(3);
		// At (10, 0, 0) the vehicle sits on the second probe, with 0.25, 0.5 and 0.75, and 0.5 is
		// expected; at the origin, on the first probe with 1, 1 and 0.5, the strength is expected
		// capped at 0.7.
		Assert.Equal(0.5f, light.shadowStrength);
		vehicle.transform.position = Vector3.zero;
		Frames(1);
		Assert.Equal(0.7f, light.shadowStrength);
	}

	[Fact]
	public void ShadowTriggerReportsVehiclesOnly()
	{
		ShadowTrigger trigger = new GameObject("ShadowZone").AddComponent<ShadowTrigger>();
		int entered = 0, exited = 0;
		trigger.carEnter += () => entered++;
		trigger.carExit += () => exited++;
		Collider car = new GameObject("Car").AddComponent<Collider>();
		// In the stub's layer table "Vehicle" is index 8; the wall's layer is left unset.
		car.gameObject.layer = LayerMask.NameToLayer("Vehicle");
		Collider wall = new GameObject("Wall").AddComponent<Collider>();
		foreach (Collider other in new[] { car, wall })
		{
			trigger.gameObject.SendMessage("OnTriggerEnter", other);
			trigger.gameObject.SendMessage("OnTriggerExit", other);
		}
		// Each collider enters and exits once, so counts of 1 show that only the car was reported.
		Assert.Equal(1, entered);
		Assert.Equal(1, exited);
	}
}
