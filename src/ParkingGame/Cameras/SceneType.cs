namespace ParkingGame.Cameras
{
	// The game's kinds of scene.
	public enum SceneType
	{
		Menu,
		Level
	}
}
