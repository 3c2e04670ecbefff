/*
 * Once a level has loaded, strips lightmaps from every renderer in the scene when the graphics API
 * version string contains "2.0". Without a GameManager at Start, nothing subscribes and nothing is
 * removed.
 */
using UnityEngine;
using ParkingGame.Gameplay;

public class RemoveLightMapsOnOpenGLES2 : MonoBehaviour
{
	void Start()
	{
		Debug.Log("------------------------- RemoveLightMapsOnOpenGLES2 -> graphicsDeviceVersion: " + SystemInfo.graphicsDeviceVersion + "|");
		if (GameManager.Instance != null)
			GameManager.Instance.LevelLoaded += GameManager_Instance_LevelLoaded;
	}

	void GameManager_Instance_LevelLoaded()
	{
		RemoveLightMapsOnOGL2();
	}

	void RemoveLightMapsOnOGL2()
	{
		// Substring test: "OpenGL ES 2.0" matches, "OpenGL ES 3.0" does not.
		if (SystemInfo.graphicsDeviceVersion.IndexOf("2.0") != -1)
		{
			Debug.Log("------------------------- DEACTIVATE");
			Renderer[] rens = (Renderer[])Object.FindObjectsOfType(typeof(Renderer));

			foreach (Renderer ren in rens)
			{
				// In Unity, a lightmap index of -1 means the renderer uses no lightmap.
				ren.lightmapIndex = -1;
			} 
		}
	}

	void OnDestroy()
	{
		if (GameManager.Instance != null)
			GameManager.Instance.LevelLoaded -= GameManager_Instance_LevelLoaded;
	}
}
