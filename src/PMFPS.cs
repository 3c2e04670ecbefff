using UnityEngine;

/// <summary>
/// Frames per second, counted afresh over each half second.
/// </summary>
public class PMFPS : MonoBehaviour
{
	private static PMFPS instance;
	public static PMFPS Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(PMFPS)) as PMFPS;
			}
			return instance;
		}
	}

	private const float INTERVAL = 0.5f;
	private int frames;
	private float time;

	public float Fps { get; private set; }

	public void Reset()
	{
		frames = 0;
		time = 0;
	}

	void Update()
	{
		frames++;
		time += Time.deltaTime;
		// Dividing by the measured time rather than INTERVAL allows for overshoot: 31 frames over
		// 0.52 s give about 59.6.
		if (time >= INTERVAL)
		{
			Fps = frames / time;
			Reset();
		}
	}
}
