// Stand-in for the plug-in layer in front of the remote-config and analytics services. A remote parameter
// is the process's environment variable of that name; an event is written to the log. It is ready at once.
using System;
using UnityEngine;

public static class PluginManager
{
	public static event Action PluginManagerIsReadyEvent;

	public static bool IsPluginManagerReady
	{
		get { return true; }
	}

	public static string GetRemoteParameter(string name)
	{
		return Environment.GetEnvironmentVariable(name) ?? string.Empty;
	}

	public static void LogEvent(string text)
	{
		Debug.Log("[EVENT] " + text);
	}
}
