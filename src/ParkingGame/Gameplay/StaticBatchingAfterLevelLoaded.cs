/*
 * Combines this object's hierarchy into static batches once the level is ready. This happens at
 * once if no GameManager exists or the level is already loaded; otherwise it waits for
 * LevelLoaded.
 */
using UnityEngine;

namespace ParkingGame.Gameplay
{
	public class StaticBatchingAfterLevelLoaded : MonoBehaviour
	{
		void Start ()
		{
			if (GameManager.Instance != null)
			{
				if (GameManager.Instance.IsLevelLoaded)
				{
					HandleLevelLoaded();
				}
				else
				{
					GameManager.Instance.LevelLoaded += HandleLevelLoaded;
				}
			}
			else
				HandleLevelLoaded();
		}

		void HandleLevelLoaded()
		{
			StaticBatchingUtility.Combine(this.gameObject);
		}

		void OnDestroy ()
		{
			if (GameManager.Instance != null)
			{
				GameManager.Instance.LevelLoaded -= HandleLevelLoaded;
			}
		}
	}
}
