// Stands in for the Unity engine's player loop: scenes, frames, messages by reflection, coroutines, Invoke, Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Stand-in only: what the engine's player does. The host and the tests drive it.</summary>
	public static class EngineHost
	{
		/// <summary>
		/// Every frame advances the clocks by this fixed step, so Time.time and
		/// realtimeSinceStartup are whole numbers of frames times a thirtieth of a second, unlike
		/// Unity, which measures the real time each frame takes.
		/// </summary>
		public const float FrameStep = 1f / 30f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();
		internal static int loading;
		static bool endPhase;
		static string nextLevel;
		static AsyncOperation nextLevelOp;
		static string dataPath, persistentPath;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		/// <summary>The scripts (type names) that the prefab asset at this Resources path holds: Resources.Load adds them to its placeholder.</summary>
		public static void RegisterPrefab(string resourcePath, params string[] scriptTypeNames) { prefabs[resourcePath] = scriptTypeNames; }
		/// <summary>Whether a registered page prefab bears this name (its opener names the copy after it, as LoadPage does): such a
		/// page comes only from Instantiate, so a lookup under a placeholder doesn't make it.</summary>
		internal static bool IsPage(string name) { return prefabs.Keys.Any(p => p.Substring(p.LastIndexOf('/') + 1) == name); }
		/// <summary>What else the prefab asset at this Resources path holds (parts, scripts and their values), made when it is
		/// first loaded; as in a scene, scripts' missing references are filled after it.</summary>
		public static void RegisterPrefab(string resourcePath, Action<GameObject> build) { prefabBuilds[resourcePath] = build; }
		internal static readonly Dictionary<string, Action<GameObject>> prefabBuilds = new Dictionary<string, Action<GameObject>>();
		// The game's base class of pages, set by the host: a placeholder's null references to pages stay null.
		public static Type PageBase;

		public static void SetPaths(string dataPath, string persistentDataPath)
		{
			EngineHost.dataPath = dataPath;
			persistentPath = persistentDataPath;
			PlayerPrefs.cache = null;
		}
		internal static string DataPath
		{
			get
			{
				if (dataPath != null) return dataPath;
				for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return dataPath = Path.Combine(d.FullName, "Assets").Replace('\\', '/');
				return dataPath = Path.Combine(AppContext.BaseDirectory, "Assets").Replace('\\', '/');
			}
		}
		internal static string PersistentPath
		{
			get
			{
				// A single temporary folder serves every game here, unlike Unity, which keeps a
				// persistentDataPath folder for each company and product.
				if (persistentPath == null) persistentPath = Path.Combine(Path.GetTempPath(), "unity-standin-persistent").Replace('\\', '/');
				Directory.CreateDirectory(persistentPath);
				return persistentPath;
			}
		}

		/// <summary>Destroys every object and forgets scenes, prefabs, the page type, time, invokes, coroutines and the PlayerPrefs cache.</summary>
		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear(); routines.Clear(); invokes.Clear(); scenes.Clear(); prefabs.Clear(); prefabBuilds.Clear(); PageBase = null; doomed.Clear(); deferred.Clear(); GameObject.unfilled.Clear();
			Resources.cache.Clear();
			loading = 0; endPhase = false; nextLevel = null; nextLevelOp = null; QuitRequested = false; Input.held = false; touching.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0; Time.frameCount = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			PlayerPrefs.cache = null;
		}

		/// <summary>Holds the pointer down at a screen point (pixels, from the bottom left) from the next frame on.</summary>
		public static void Hold(float x, float y)
		{
			if (!Input.held) Input.downFrame = Time.frameCount + 1;
			Input.held = true;
			Input.pointer = new Vector3(x, y, 0);
		}
		public static void Release() { Input.held = false; }

		/// <summary>
		/// Stops as soon as Application.Quit has been called, whereas Unity's editor ignores Quit,
		/// so a game that quits keeps running there but not here.
		/// </summary>
		public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }
		public static void RunSeconds(float s) { RunFrames(Mathf.CeilToInt(s / FrameStep - 0.001f)); }

		/// <summary>One frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end-of-frame coroutines, Destroy, level load.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += FrameStep;
			var live = SceneObjects(false).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.on).ToList();
			foreach (MonoBehaviour b in live)
				if (b.on && !b.started)
				{
					b.started = true;
					IEnumerator e = Call(b, "Start") as IEnumerator;
					if (e != null) StartRoutine(b, e, "Start");
				}
			// FixedUpdate runs exactly once a frame here and fixedDeltaTime plays no part, unlike
			// Unity, which runs it as many times, zero or more, as whole fixedDeltaTime steps fit
			// into the elapsed time.
			foreach (MonoBehaviour b in live) if (b.on && b.started) Call(b, "FixedUpdate");
			RunTriggers();
			foreach (MonoBehaviour b in live) if (b.on && b.started) Call(b, "Update");
			RunInvokes();
			RunRoutines();
			foreach (MonoBehaviour b in live) if (b.on && b.started) Call(b, "LateUpdate");
			endPhase = true;
			RunRoutines();
			endPhase = false;
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.time + 0.0001f) { doomed.Remove(d); DestroyNow(d.Key); }

			if (nextLevel != null)
			{
				string name = nextLevel;
				AsyncOperation op = nextLevelOp;
				nextLevel = null; nextLevelOp = null;
				LoadNow(name);
				if (op != null) { op.progress = 1; op.isDone = true; }
			}
		}

		// ---- scenes
		internal static void RequestLoad(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			nextLevel = name;
			nextLevelOp = op;
		}
		static void LoadNow(string name)
		{
			foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			BeginLoad();
			try { scenes[name](); }
			catch (Exception e) { Debug.LogException(e); }
			finally { EndLoad(); }
		}
		// While loading (a scene or an Instantiate), Awake waits until every object is made and its fields are set.
		internal static void BeginLoad() { loading++; }
		internal static void EndLoad()
		{
			if (--loading > 0) return;
			GameObject.FillUnfilled();
			MonoBehaviour[] list = deferred.ToArray();
			deferred.Clear();
			foreach (MonoBehaviour b in list) Sync(b);
		}

		/// <summary>Active scene objects (or all), top-down.</summary>
		internal static List<GameObject> SceneObjects(bool includeInactive)
		{
			var list = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r, includeInactive, list);
			return list;
		}
		static void Walk(GameObject g, bool includeInactive, List<GameObject> list)
		{
			if (g.destroyed || (!includeInactive && !g.selfActive)) return;
			list.Add(g);
			foreach (Transform c in g.transform.children.ToArray()) Walk(c.gameObject, includeInactive, list);
		}

		// ---- script messages
		internal static void SyncTree(GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>(true)) Sync(b);
		}
		/// <summary>Brings a script's Awake/OnEnable/OnDisable up to date with its object's state.</summary>
		internal static void Sync(MonoBehaviour b)
		{
			if (b.destroyed || b.go.asset || dying.Contains(b)) return;
			if (b.go.activeInHierarchy && !b.awoken)
			{
				if (loading > 0) { deferred.Add(b); return; }
				b.awoken = true;
				Call(b, "Awake");
			}
			bool want = b.awoken && !b.destroyed && b.enabled && b.go.activeInHierarchy;
			if (want && !b.on) { b.on = true; Call(b, "OnEnable"); }
			else if (!want && b.on)
			{
				b.on = false;
				if (!b.go.activeInHierarchy) StopRoutines(b, c => true);
				Call(b, "OnDisable");
			}
		}

		static MethodInfo[] Methods(Type t)
		{
			MethodInfo[] m;
			if (!methods.TryGetValue(t, out m))
			{
				var list = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					list.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(mi => mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition));
				methods[t] = m = list.ToArray();
			}
			return m;
		}
		static object Run(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(m.IsStatic ? null : b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}
		/// <summary>Calls a parameterless method by name, as the engine calls Awake, Start, Update...</summary>
		internal static object Call(MonoBehaviour b, string name)
		{
			foreach (MethodInfo m in Methods(b.GetType()))
				if (m.Name == name && m.GetParameters().Length == 0) return Run(b, m, null);
			return null;
		}
		/// <summary>SendMessage: the method with one parameter that takes the value, else the one without parameters.</summary>
		internal static bool Send(MonoBehaviour b, string name, object value) { bool found; SendCore(b, name, value, out found); return found; }
		internal static object Send(MonoBehaviour b, string name, object value, bool returnResult) { bool found; return SendCore(b, name, value, out found); }
		static object SendCore(MonoBehaviour b, string name, object value, out bool found)
		{
			MethodInfo best = null;
			foreach (MethodInfo m in Methods(b.GetType()))
			{
				if (m.Name != name) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { best = m; if (value != null) break; }
				else if (ps.Length == 0 && (best == null || value == null)) { best = m; if (value == null) break; }
			}
			found = best != null;
			if (best == null) return null;
			return Run(b, best, best.GetParameters().Length == 1 ? new[] { value } : null);
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
				t = all.FirstOrDefault(x => (x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x));
				if (t != null) return types[name] = t;
			}
			return null;
		}

		// ---- triggers: a box collider whose object's scripts take OnTriggerEnter gets it with the other collider when
		// their bounds first meet.
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		/// <summary>
		/// Unlike Unity, neither collider needs a Rigidbody or a trigger flag, layers are ignored,
		/// only box colliders take part, each box is tested by the axis-aligned bounds around its
		/// rotated corners, and no OnTriggerStay or OnTriggerExit is sent; a pair that parts and
		/// meets again gets OnTriggerEnter again.
		/// </summary>
		static void RunTriggers()
		{
			var boxes = SceneObjects(false).SelectMany(g => g.comps.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed).ToList();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (BoxCollider a in boxes)
			{
				if (!a.go.comps.OfType<MonoBehaviour>().Any(b => Methods(b.GetType()).Any(m => m.Name == "OnTriggerEnter"))) continue;
				Vector3[] ab = a.WorldBounds();
				foreach (BoxCollider b in boxes)
				{
					if (b.go == a.go) continue;
					Vector3[] bb = b.WorldBounds();
					if (ab[0].x > bb[1].x || bb[0].x > ab[1].x || ab[0].y > bb[1].y || bb[0].y > ab[1].y || ab[0].z > bb[1].z || bb[0].z > ab[1].z) continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) a.go.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		// ---- coroutines
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string method)
		{
			if (e == null) return null;
			if (!owner || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner ? owner.name : "") + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, method = method, first = e };
			c.stack.Push(e);
			routines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); break; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.wait = y;
				c.readyFrame = y is WaitForEndOfFrame && !endPhase ? Time.frameCount : Time.frameCount + 1;
				if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}
		static void RunRoutines()
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy) { c.done = true; routines.Remove(c); continue; }
				object w = c.wait;
				if (Time.frameCount < c.readyFrame || (w is WaitForEndOfFrame) != endPhase) continue;
				if (w is WaitForSeconds && Time.time + 0.0001f < c.until) continue;
				if (w is WWW && !((WWW)w).isDone) continue;
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) continue;
				if (w is Coroutine && !((Coroutine)w).done) continue;
				Advance(c);
			}
		}
		internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.owner == owner && which(c)) { c.done = true; routines.Remove(c); }
		}

		// ---- Invoke
		internal sealed class Invocation { public MonoBehaviour owner; public string method; public float time, rate; }
		internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = b, method = method, time = Time.time + time, rate = rate });
		}
		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (!i.owner) { invokes.Remove(i); continue; }
				if (Time.time + 0.0001f < i.time) continue;
				if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
				if (!Methods(i.owner.GetType()).Any(m => m.Name == i.method && m.GetParameters().Length == 0))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
		}

		// ---- Destroy
		internal static void ScheduleDestroy(Object o, float t)
		{
			if (!Object.IsNull(o)) doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}
		static readonly HashSet<Object> dying = new HashSet<Object>();
		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o) || dying.Contains(o)) return;
			Component comp = o as Component;
			if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
			GameObject g = o as GameObject;
			var doomedObjects = g == null ? new List<Object> { o } : g.GetComponentsInChildren<Transform>(true).SelectMany(t => t.gameObject.comps.Cast<Object>().Prepend(t.gameObject)).ToList();
			var scripts = doomedObjects.OfType<MonoBehaviour>().ToList();
			dying.UnionWith(doomedObjects);
			try
			{
				foreach (MonoBehaviour b in scripts) if (b.on) { b.on = false; Call(b, "OnDisable"); }
				foreach (MonoBehaviour b in scripts) if (b.awoken) Call(b, "OnDestroy");
			}
			finally
			{
				foreach (Object x in doomedObjects) { x.destroyed = true; dying.Remove(x); }
			}
			// By reference: the objects now compare equal to null.
			if ((object)g != null)
			{
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				roots.Remove(g);
			}
			else if ((object)comp != null) comp.go.comps.Remove(comp);
		}

		// ---- Instantiate: copies the object tree; the scripts' serialized fields are copied shallowly, and references
		// to objects inside the copied tree point at their copies.
		internal static Object Clone(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null) return original.CloneAsset();
			var map = new Dictionary<Object, Object>();
			BeginLoad();
			try
			{
				GameObject copy = CopyTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (var pair in map.ToArray())
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				foreach (Object v in map.Values.ToArray()) if (v is MonoBehaviour) Sync((MonoBehaviour)v);
			}
			finally { EndLoad(); }
			return map[original];
		}
		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var d = new GameObject(s.name, false, s.placeholder) { tag = s.tag, layer = s.layer };
			d.selfActive = s.selfActive;
			map[s] = d;
			map[s.transform] = d.transform;
			if (parent != null) d.transform.SetParent(parent, false);
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			d.transform.localScale = s.transform.localScale;
			foreach (Component c in s.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = d;
				d.comps.Add(n);
				map[c] = n;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
			}
			foreach (Transform child in s.transform.children.ToArray()) CopyTree(child.gameObject, d.transform, map);
			return d;
		}
		static void CopyFields(Object s, Object d, Dictionary<Object, Object> map)
		{
			for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serialized(f.FieldType)) continue;
					// Private backing fields of auto-properties are copied too, though Unity
					// serializes them only when SerializeField targets the field, and every value
					// type counts as serialized, where Unity needs Serializable on a custom
					// struct.
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false) && !f.Name.EndsWith("k__BackingField")) continue;
					f.SetValue(d, Remap(f.GetValue(s), map));
				}
		}
		static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(object));
		}
		/// <summary>
		/// Arrays and lists get new containers, but instances of plain Serializable classes, held
		/// in a field or inside those containers, are shared with the original, unlike Unity's
		/// Instantiate, which gives the copy its own instances of them.
		/// </summary>
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object, r;
			if (o != null) return map.TryGetValue(o, out r) ? r : v;
			if (v is Array)
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v) l.Add(Remap(x, map));
				return l;
			}
			return v;
		}
	}
}
