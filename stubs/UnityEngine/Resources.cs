// Stands in for the Unity engine's Resources and AssetBundle: the art is not here, so every asset is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			// A prefab is one asset, whichever type it is asked for as.
			bool prefab = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance);
			string key = (prefab ? "prefab" : systemTypeInstance.FullName) + ":" + path;
			Object o;
			if (!cache.TryGetValue(key, out o) || !o) cache[key] = o = Placeholder(path, prefab ? typeof(GameObject) : systemTypeInstance);
			return prefab && systemTypeInstance != typeof(Object) && systemTypeInstance != typeof(GameObject) ? ((GameObject)o).GetComponent(systemTypeInstance) : o;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
		public static void UnloadAsset(Object assetToUnload) { }

		/// <summary>A blank asset of the asked type, named after the path's last part: for a prefab, a placeholder GameObject
		/// with the scripts the host registered for that path (an asset's scripts wake only in an Instantiate'd copy).</summary>
		internal static Object Placeholder(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var go = new GameObject(name, true, true);
				string[] scripts;
				if (EngineHost.prefabs.TryGetValue(path, out scripts)) foreach (string s in scripts) go.AddComponent(s);
				Action<GameObject> build;
				if (EngineHost.prefabBuilds.TryGetValue(path, out build))
				{
					EngineHost.BeginLoad();
					try { build(go); } finally { EngineHost.EndLoad(); }
				}
				return type == typeof(Object) || type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
			}
			if (type.IsAbstract) return null;
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}

	public class AssetBundle : Object
	{
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return binary == null ? null : new AssetBundle(); }
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path) } : null; }
		public Object Load(string name, Type type)
		{
			Object o;
			string key = type.FullName + ":" + name;
			if (!loaded.TryGetValue(key, out o) || !o) loaded[key] = o = Resources.Placeholder(name, type);
			return o;
		}
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) EngineHost.DestroyNow(o);
			loaded.Clear();
			destroyed = true;
		}
	}
}
