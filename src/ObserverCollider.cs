using UnityEngine;
using System;

public class ObserverTouch
{
	public Collider touchCollider;
}

/// <summary>
/// Reports touches on its object's collider: the host sends OnMouseDown and OnMouseUp to the collider
/// under a touch.
/// </summary>
[RequireComponent(typeof(Collider))]
public class ObserverCollider : MonoBehaviour
{
	public event Action<ObserverTouch> TouchDown;
	public event Action<ObserverTouch> TouchUp;

	void OnMouseDown()
	{
		if (TouchDown != null)
			TouchDown(Touch());
	}

	void OnMouseUp()
	{
		if (TouchUp != null)
			TouchUp(Touch());
	}

	ObserverTouch Touch()
	{
		ObserverTouch touch = new ObserverTouch();
		touch.touchCollider = GetComponent<Collider>();
		return touch;
	}
}
