using UnityEngine;
using System;

/// <summary>
/// The player's vehicle: its speed comes from the Rigidbody that the vehicle physics moves.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Car : MonoBehaviour
{
	public event Action<Collision> VehicleCollision;

	public float Velocity
	{
		get { return GetComponent<Rigidbody>().velocity.magnitude; }
	}

	void OnCollisionEnter(Collision collision)
	{
		if (VehicleCollision != null)
			VehicleCollision(collision);
	}
}
