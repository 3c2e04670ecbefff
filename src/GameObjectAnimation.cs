using UnityEngine;

/// <summary>
/// An animation of its object: its time advances while it plays.
/// </summary>
public class GameObjectAnimation : MonoBehaviour
{
	public bool IsPlaying { get; private set; }
	public float CurrentTime { get; private set; }

	public void Play()
	{
		IsPlaying = true;
	}

	// Stays where it is.
	public void Stop()
	{
		IsPlaying = false;
	}

	public void Rewind()
	{
		CurrentTime = 0;
	}

	void Update()
	{
		if (IsPlaying)
			CurrentTime += Time.deltaTime;
	}
}
