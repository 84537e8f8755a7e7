// Stand-in for PoolManager's (Path-o-logical Games) SpawnPool and PrefabsDict: spawns instances of prefabs and keeps despawned ones for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
		public PrefabsDict prefabs = new PrefabsDict();

		bool _dontDestroyOnLoad;

		/// <summary>The parent of the pool's instances.</summary>
		public Transform group { get; private set; }

		/// <summary>Keeps the pool and its instances across scene loads once set.</summary>
		public bool dontDestroyOnLoad
		{
			get { return _dontDestroyOnLoad; }
			set
			{
				_dontDestroyOnLoad = value;
				if (value && group != null) DontDestroyOnLoad(group.gameObject);
			}
		}

		void Awake()
		{
			group = transform;
			if (poolName == "") poolName = group.name.Replace("Pool", "").Replace("(Clone)", "");
			PoolManager.Pools.Add(this);
		}

		void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
		}

		/// <summary>Adds a pool for the prefab and preloads its instances; a second pool for the same prefab is an error.</summary>
		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (GetPrefabPool(prefabPool.prefab) != null)
			{
				Debug.LogError("Prefab '" + prefabPool.prefab.name + "' is already in SpawnPool '" + poolName + "'.");
				return;
			}
			prefabPool.spawnPool = this;
			_perPrefabPoolOptions.Add(prefabPool);
			prefabs.Add(prefabPool.prefab.name, prefabPool.prefab);
			prefabPool.PreloadInstances();
		}

		public Transform Spawn(string prefabName)
		{
			return Spawn(prefabs[prefabName]);
		}

		/// <summary>Reuses a despawned instance or makes a new one, at the world origin under the group; null when the limit allows no more.</summary>
		public Transform Spawn(Transform prefab)
		{
			PrefabPool prefabPool = GetPrefabPool(prefab);
			if (prefabPool == null)
			{
				prefabPool = new PrefabPool(prefab);
				CreatePrefabPool(prefabPool);
			}
			Transform inst = prefabPool.SpawnInstance();
			if (inst == null) return null;
			inst.parent = group;
			inst.position = Vector3.zero;
			inst.rotation = Quaternion.identity;
			inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		public void Despawn(Transform instance)
		{
			foreach (PrefabPool prefabPool in _perPrefabPoolOptions)
			{
				if (prefabPool.DespawnInstance(instance)) return;
			}
			Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool.");
		}

		PrefabPool GetPrefabPool(Transform prefab)
		{
			return _perPrefabPoolOptions.Find(p => p.prefab == prefab);
		}
	}

	public class PrefabsDict
	{
		Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

		public bool ContainsKey(string prefabName)
		{
			return prefabs.ContainsKey(prefabName);
		}

		public Transform this[string key]
		{
			get { return prefabs[key]; }
		}

		internal void Add(string prefabName, Transform prefab)
		{
			prefabs[prefabName] = prefab;
		}
	}
}
