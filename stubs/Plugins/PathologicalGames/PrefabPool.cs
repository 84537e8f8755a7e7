// Stand-in for PoolManager's (Path-o-logical Games) PrefabPool: the instances of one prefab, spawned and despawned, with the pool's options.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabPool
	{
		public Transform prefab;
		public int preloadAmount = 1;
		public bool preloadTime;
		public int preloadFrames = 2;
		public bool limitInstances;
		public int limitAmount = 100;
		public bool limitFIFO;
		public bool cullDespawned;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;

		internal SpawnPool spawnPool;
		List<Transform> spawned = new List<Transform>();
		List<Transform> despawned = new List<Transform>();

		public PrefabPool(Transform prefab)
		{
			this.prefab = prefab;
		}

		int totalCount { get { return spawned.Count + despawned.Count; } }

		/// <summary>Makes the preload instances at once, despawned (within the limit if there is one).</summary>
		internal void PreloadInstances()
		{
			int amount = limitInstances ? Mathf.Min(preloadAmount, limitAmount) : preloadAmount;
			while (totalCount < amount)
			{
				Transform inst = SpawnNew();
				DespawnInstance(inst);
			}
		}

		/// <summary>
		/// The oldest despawned instance comes back first. At the limit, FIFO despawns the oldest
		/// spawned one to reuse it; otherwise nothing is spawned.
		/// </summary>
		internal Transform SpawnInstance()
		{
			if (limitInstances && limitFIFO && spawned.Count >= limitAmount) DespawnInstance(spawned[0]);
			if (despawned.Count == 0) return SpawnNew();
			Transform inst = despawned[0];
			despawned.RemoveAt(0);
			spawned.Add(inst);
			inst.gameObject.SetActive(true);
			return inst;
		}

		Transform SpawnNew()
		{
			if (limitInstances && totalCount >= limitAmount) return null;
			Transform inst = Object.Instantiate(prefab) as Transform;
			inst.name += (totalCount + 1).ToString("#000");
			inst.parent = spawnPool.group;
			spawned.Add(inst);
			return inst;
		}

		/// <summary>Sends OnDespawned and deactivates the instance; false if this pool did not spawn it.</summary>
		internal bool DespawnInstance(Transform inst)
		{
			if (!spawned.Remove(inst)) return false;
			despawned.Add(inst);
			inst.gameObject.BroadcastMessage("OnDespawned", spawnPool, SendMessageOptions.DontRequireReceiver);
			inst.gameObject.SetActive(false);
			return true;
		}
	}
}
