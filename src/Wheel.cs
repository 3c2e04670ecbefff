using UnityEngine;

/// <summary>
/// A wheel's tyre state, written by the vehicle physics each step.
/// </summary>
public class Wheel : MonoBehaviour
{
	public bool isPowered;
	public float slipAngle;
	public float slipVelo;
	public float slipRatio;
	public float lateralSlip;
}
