// The host's part of the engine stand-in, outside Unity's API: Step runs one frame of the scene, and
// UnloadScene destroys it, as loading another scene would.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		// Advances the time, then runs pending Starts, FixedUpdate, Update, due Invokes and coroutines.
		public static void Step(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.isActiveAndEnabled)
					b.Call("FixedUpdate");
			foreach (MonoBehaviour b in Behaviours())
				if (b.isActiveAndEnabled)
					b.Call("Update");
			foreach (MonoBehaviour b in Behaviours())
				foreach (KeyValuePair<string, float> invoke in b.invokes.ToArray())
					if (Time.time >= invoke.Value && b.invokes.Remove(invoke))
						b.Call(invoke.Key);
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy)
					foreach (Coroutine c in b.coroutines.ToArray())
						if (b.coroutines.Contains(c) && Time.frameCount >= c.frame && Time.time >= c.time)
							b.Resume(c);
		}

		// Destroys every object but those kept by DontDestroyOnLoad; OnDestroy runs before any is gone.
		public static void UnloadScene()
		{
			List<GameObject> unloaded = GameObject.scene.FindAll(go => !go.keepOnLoad);
			foreach (GameObject go in unloaded)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
						((MonoBehaviour)c).Call("OnDestroy");
			foreach (GameObject go in unloaded)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
				GameObject.scene.Remove(go);
			}
			LightmapSettings.lightProbes = null;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour && !c.destroyed)
						behaviours.Add((MonoBehaviour)c);
			return behaviours;
		}
	}
}
