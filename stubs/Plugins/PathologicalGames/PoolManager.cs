// Stand-in for PoolManager's (Path-o-logical Games) PoolManager and SpawnPoolsDict: the named spawn pools.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		/// <summary>Makes a GameObject "NAMEPool" holding a new SpawnPool, which registers itself as NAME.</summary>
		public SpawnPool Create(string poolName)
		{
			GameObject owner = new GameObject(poolName + "Pool");
			return owner.AddComponent<SpawnPool>();
		}

		public bool ContainsKey(string poolName)
		{
			return pools.ContainsKey(poolName);
		}

		public SpawnPool this[string key]
		{
			get { return pools[key]; }
		}

		internal void Add(SpawnPool pool)
		{
			if (pools.ContainsKey(pool.poolName))
			{
				Debug.LogError("A pool with the name '" + pool.poolName + "' already exists.");
				return;
			}
			pools.Add(pool.poolName, pool);
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool found;
			if (pools.TryGetValue(pool.poolName, out found) && found == pool) pools.Remove(pool.poolName);
		}
	}
}
