// Stand-in for the engine's built-in components and rendering services that the scripts use. Values are
// kept, not acted on: nothing is drawn and no physics runs (the host sets Rigidbody.velocity).
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
	}

	public class Light : Behaviour
	{
		public float shadowStrength = 1;
	}

	public class Renderer : Component
	{
		public int lightmapIndex = -1;

		public bool isPartOfStaticBatch { get; internal set; }
	}

	public class MeshRenderer : Renderer
	{
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
	}

	public class ParticleSystem : Component
	{
		public float startSpeed;
		public float startSize;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public static class StaticBatchingUtility
	{
		// Marks the renderers under the root as batched.
		public static void Combine(GameObject staticBatchRoot)
		{
			foreach (Component c in staticBatchRoot.components)
				if (c is Renderer)
					((Renderer)c).isPartOfStaticBatch = true;
			foreach (Transform child in staticBatchRoot.transform.children)
				Combine(child.gameObject);
		}
	}

	public static class LightmapSettings
	{
		public static LightProbes lightProbes;
	}

	public class LightProbes : Object
	{
		public Vector3[] positions;
		public SphericalHarmonicsL2[] bakedProbes;

		// The nearest probe of the scene's; zeros where the scene has none.
		public static void GetInterpolatedProbe(Vector3 position, Renderer renderer, out SphericalHarmonicsL2 probe)
		{
			probe = new SphericalHarmonicsL2();
			LightProbes probes = LightmapSettings.lightProbes;
			if (probes == null)
				return;
			float nearest = float.MaxValue;
			for (int i = 0; i < probes.positions.Length; i++)
			{
				float distance = (probes.positions[i] - position).magnitude;
				if (distance < nearest)
				{
					nearest = distance;
					probe = probes.bakedProbes[i];
				}
			}
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off,
		On
	}

	public struct SphericalHarmonicsL2
	{
		private float[] coefficients;

		// [channel, coefficient]: three colour channels of nine coefficients.
		public float this[int rgb, int coefficient]
		{
			get { return coefficients == null ? 0 : coefficients[rgb * 9 + coefficient]; }
			set
			{
				if (coefficients == null)
					coefficients = new float[27];
				coefficients[rgb * 9 + coefficient] = value;
			}
		}
	}
}
