/*
 * Sets activeLight's shadow strength each frame from the light probes at the loaded vehicle's
 * position. Update does nothing until LevelLoaded stores the vehicle transform. The static
 * UpdateProbesInfo routes the result through the instance found in Start.
 */
using UnityEngine;
using ParkingGame.Gameplay;

public class ShadowIntensitySetter : MonoBehaviour 
{
    public Light activeLight;
    Renderer render = new Renderer();
    Transform cabinTransform;

    private static ShadowIntensitySetter instance;
	

	public static void UpdateProbesInfo(Renderer render, Vector3 position)
	{
		UnityEngine.Rendering.SphericalHarmonicsL2 probe;
		LightProbes.GetInterpolatedProbe(position,render, out probe);
		float lightDensity = 0;
		// probe[i,0] is the constant term for colour channel i, so this sums the red, green and
		// blue ambient levels.
		for (int i =0;i<3;i++)
		{
			lightDensity += probe[i,0];
		}
		// Averaged and capped: channel values 0.9, 0.8 and 0.7 average to 0.8, which becomes 0.7.
		lightDensity /= 3;
		if (lightDensity > 0.7f) 
		{
			lightDensity = 0.7f;
		}
		instance.UpdateShadowStrength(lightDensity);
	}

    void UpdateShadowStrength(float strength)
    {
        activeLight.shadowStrength = strength;
    }

    void Start()
    {
        // Takes the first ShadowIntensitySetter found in the scene, which need not be this one.
        instance = FindObjectOfType<ShadowIntensitySetter>();
        GameManager.Instance.LevelLoaded += SetCarTransform;
    }

    void OnDestroy()
    {
        if (GameManager.Instance != null)
            GameManager.Instance.LevelLoaded -= SetCarTransform;
    }

    void Update()
    {
        if(cabinTransform!=null)
            UpdateProbesInfo(render, cabinTransform.position);
    }

    void SetCarTransform()
    {
        cabinTransform = GameManager.Instance.Vehicle.transform;
    }
}
