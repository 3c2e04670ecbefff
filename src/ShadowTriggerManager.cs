using UnityEngine;
using ParkingGame.Gameplay;


/// <summary>
/// Has no behaviour; the component does nothing at runtime.
/// </summary>
public class ShadowTriggerManager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		
	}

}
