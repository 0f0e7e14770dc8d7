// Stand-in for PoolManager (PathologicalGames): not the plug-in's code. A pool keeps despawned
// copies of each prefab and hands them out again before it makes new ones.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	/// <summary>A script on an object of the scene; it registers itself under its poolName on Awake.</summary>
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake() { PoolManager.Pools[poolName] = this; }

		List<Transform> Free(Transform prefab)
		{
			List<Transform> free;
			if (!despawned.TryGetValue(prefab, out free)) despawned[prefab] = free = new List<Transform>();
			free.RemoveAll(t => t == null);
			return free;
		}

		/// <summary>A reused copy keeps what its scripts hold; Start does not run again.</summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			var free = Free(prefab);
			Transform instance;
			if (free.Count > 0)
			{
				instance = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
			else
			{
				instance = (Transform)Instantiate(prefab, pos, rot);
				prefabOf[instance] = prefab;
			}
			instance.parent = transform;
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			Transform prefab;
			if (!prefabOf.TryGetValue(instance, out prefab)) prefab = instance;
			var free = Free(prefab);
			if (free.Contains(instance)) return;
			instance.gameObject.SetActive(false);
			free.Add(instance);
		}
	}
}
