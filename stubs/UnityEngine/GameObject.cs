// Stands in for the Unity engine's GameObject: a named node with a Transform, components, tag, layer and active flag.
// A script added to a placeholder gets its null inspector references as placeholder children named after the fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true, keep;
		// asset: loaded from Resources (not in the scene); placeholder: stands for a prefab or scene part that is not here.
		internal bool asset, placeholder;
		readonly Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, false) { }
		public GameObject(string name, params Type[] components) : this(name) { foreach (Type t in components) AddComponent(t); }
		internal GameObject(string name, bool asset, bool placeholder)
		{
			this.name = name;
			this.asset = asset;
			this.placeholder = placeholder;
			tr = new Transform();
			tr.go = this;
			comps.Add(tr);
			if (!asset) EngineHost.roots.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			EngineHost.SyncTree(this);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in tr.GetComponentsInChildren<Transform>(true)) t.gameObject.selfActive = state;
			EngineHost.SyncTree(this);
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// Components. A placeholder answers GetComponent (and GetComponentInChildren) with a new component, since the
		// missing asset would have held it; but a page in the scene that holds a page script (EngineHost.PageBase) gets no
		// other: code that asks it for another tests which page it is. (A prefab asset may hold several, which code switches.)
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform)
				&& !(!asset && EngineHost.PageBase != null && EngineHost.PageBase.IsAssignableFrom(type) && comps.Any(c => EngineHost.PageBase.IsInstanceOfType(c) && !c.destroyed)))
				return AddComponent(type);
			return null;
		}
		public T[] GetComponents<T>() { return comps.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return comps.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		// Includes this object, so a placeholder with none in its tree answers as GetComponent does.
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T found = GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
			return found == null && placeholder ? GetComponent<T>() : found;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.comps) if (c is T && !c.destroyed) found.Add((T)(object)c);
			foreach (Transform child in go.tr.children.ToArray()) Collect(child.gameObject, includeInactive, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = EngineHost.FindType(className);
			if (t == null) { Debug.LogError("Can't add component because class '" + className + "' doesn't exist!"); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added");
				return null;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponents(need).Length == 0) AddComponent(need);
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (Exception e) { Debug.LogException(e.InnerException ?? e); return null; }
			c.go = this;
			comps.Add(c);
			if (placeholder && c is MonoBehaviour && filling < 3)
				if (EngineHost.loading > 0) unfilled.Add(c); else FillReferences(c);
			if (c is MonoBehaviour) EngineHost.Sync((MonoBehaviour)c);
			return c;
		}

		// The missing asset would have pointed a script's serialized GameObject, Transform and component fields at its
		// parts: each still null becomes a child named after the field (a component as GetComponent adds it), before
		// Awake and after a loading scene or Instantiate has set its values. Not for the script's own types, nor pages
		// (EngineHost.PageBase), nor a field that other classes' code sets, nor deeper than three levels, nor a part's field of
		// its own name (an atlas's sprite would make atlases without end).
		internal static readonly List<Component> unfilled = new List<Component>();
		static int filling;
		internal static void FillUnfilled()
		{
			Component[] list = unfilled.ToArray();
			unfilled.Clear();
			foreach (Component c in list) if (!c.destroyed) c.go.FillReferences(c);
		}
		void FillReferences(Component c)
		{
			filling++;
			try
			{
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Type ft = f.FieldType;
						// The serializer gives a saved list or array field an empty one.
						if ((ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) && !f.IsInitOnly && f.GetValue(c) == null
							&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						{
							f.SetValue(c, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
							continue;
						}
						if (f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(HideInInspector), false)
							|| f.IsDefined(typeof(NonSerializedAttribute), false) || ft.IsAbstract || f.GetValue(c) != null
							|| !(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) || ft.IsAssignableFrom(c.GetType()) || c.GetType().IsAssignableFrom(ft)
							|| (EngineHost.PageBase != null && EngineHost.PageBase.IsAssignableFrom(ft))
							|| SetByOthers(f) || name == f.Name) continue;
						Transform part = tr.Find(f.Name);
						f.SetValue(c, ft == typeof(GameObject) ? part.gameObject : ft == typeof(Transform) ? (object)part : part.gameObject.GetComponent(ft));
					}
			}
			finally { filling--; }
		}

		// A field that other classes' code sets (a page's lastPage, mainObject, a slot's storage...) points at what made or
		// opened it, which that code sets: found once per assembly by reading the methods' code for stores to fields.
		static readonly Dictionary<Assembly, HashSet<int>> setByOthers = new Dictionary<Assembly, HashSet<int>>();
		static bool SetByOthers(FieldInfo f)
		{
			Assembly a = f.DeclaringType.Assembly;
			HashSet<int> set;
			if (!setByOthers.TryGetValue(a, out set))
			{
				setByOthers[a] = set = new HashSet<int>();
				var operand = new Dictionary<short, System.Reflection.Emit.OperandType>();
				foreach (FieldInfo o in typeof(System.Reflection.Emit.OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					var op = (System.Reflection.Emit.OpCode)o.GetValue(null);
					operand[op.Value] = op.OperandType;
				}
				foreach (Type t in a.GetTypes())
					foreach (MethodBase m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Cast<MethodBase>().Concat(t.GetConstructors(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
					{
						byte[] il = m.GetMethodBody() == null ? null : m.GetMethodBody().GetILAsByteArray();
						for (int i = 0; il != null && i < il.Length; )
						{
							short code = il[i] == 0xFE && i + 1 < il.Length ? (short)(0xFE00 | il[i + 1]) : il[i];
							i += code > 0xFF || code < 0 ? 2 : 1;
							System.Reflection.Emit.OperandType kind;
							if (!operand.TryGetValue(code, out kind)) break;
							if (code == 0x7D)
							{
								try
								{
									FieldInfo stored = m.Module.ResolveField(BitConverter.ToInt32(il, i));
									if (!stored.DeclaringType.IsAssignableFrom(t) && (t.DeclaringType == null || !stored.DeclaringType.IsAssignableFrom(t.DeclaringType)))
										set.Add(stored.MetadataToken);
								}
								catch (Exception) { }
							}
							switch (kind)
							{
								case System.Reflection.Emit.OperandType.InlineNone: break;
								case System.Reflection.Emit.OperandType.ShortInlineBrTarget:
								case System.Reflection.Emit.OperandType.ShortInlineI:
								case System.Reflection.Emit.OperandType.ShortInlineVar: i += 1; break;
								case System.Reflection.Emit.OperandType.InlineVar: i += 2; break;
								case System.Reflection.Emit.OperandType.InlineI8:
								case System.Reflection.Emit.OperandType.InlineR: i += 8; break;
								case System.Reflection.Emit.OperandType.InlineSwitch: i += 4 + 4 * BitConverter.ToInt32(il, i); break;
								default: i += 4; break;
							}
						}
					}
			}
			return set.Contains(f.MetadataToken);
		}

		// Messages, by reflection, to every script on this object (Broadcast: and on its active children).
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) any |= EngineHost.Send((MonoBehaviour)c, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) any |= EngineHost.Send(b, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// Finding: active objects only. A path ("A/B/C") starts at an object named A, a top-level one first
		// ("/A/B" only there); where no A holds the rest, a placeholder on the way makes the missing children.
		// Never creates A itself.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool anchored = name.StartsWith("/");
			string path = name.TrimStart('/');
			int cut = path.IndexOf('/');
			string first = cut < 0 ? path : path.Substring(0, cut);
			var starts = EngineHost.roots.Where(g => !g.destroyed && g.selfActive).ToList();
			if (!anchored) starts.AddRange(EngineHost.SceneObjects(false).Where(g => g.tr.parent != null));
			foreach (bool make in new[] { false, true })
				foreach (GameObject go in starts)
				{
					if (go.name != first) continue;
					if (cut < 0) return go;
					Transform t = go.tr.Find(path.Substring(cut + 1), make);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.SceneObjects(false).Where(g => g.tag == tag).ToArray(); }
	}
}
