/*
 * Component holding a single inspector-set ColliderTypes value on its game object.
 */
using UnityEngine;

public class AirPlaneDestroyCollider : MonoBehaviour {
	
	public ColliderTypes colliderType;
}
