namespace AndroidTools
{
	// A flag never saved reads 0: the first run.
	public enum FirstRunState
	{
		FirstRun = 0,
		NotFirstRun = 1
	}

	public enum ButtonQualityState
	{
		Hidden = 0,
		Shown = 1
	}
}
