/// <summary>
/// The values follow the order of declaration: Ground is 0 and Obstacle is 1.
/// </summary>
public enum ColliderTypes
{
	Ground,
	Obstacle
}
