using UnityEngine;
using System;

/// <summary>
/// A touch released on the button presses it: its animation plays and the commands on its object
/// handle the press.
/// </summary>
[RequireComponent(typeof(ObserverCollider))]
public class Button : MonoBehaviour
{
	public GameObjectAnimation gameObjectAnimation;
	public event Action<Button> Pressed;

	void Awake()
	{
		GetComponent<ObserverCollider>().TouchUp += HandleTouchUp;
	}

	void HandleTouchUp(ObserverTouch touch)
	{
		if (gameObjectAnimation != null)
			gameObjectAnimation.Play();
		if (Pressed != null)
			Pressed(this);
	}
}
