// Stands in for the Unity engine's Component, Behaviour and MonoBehaviour (coroutines, Invoke) and the script attributes.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Each component reaches its GameObject through the go field and passes most calls on to it,
	/// while coroutines, Invoke calls and changes to a MonoBehaviour's enabled flag go to
	/// EngineHost, which runs them in place of the engine.
	/// </summary>
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool en = true;
		public bool enabled
		{
			get { return en; }
			set { en = value; if (this is MonoBehaviour) EngineHost.Sync((MonoBehaviour)this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, on, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator e = EngineHost.Send(this, methodName, value, true) as IEnumerator;
			if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineHost.StartRoutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { EngineHost.StopRoutines(this, c => c.method == methodName); }
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopRoutines(this, c => c.first == routine); }
		public void StopCoroutine(Coroutine routine) { EngineHost.StopRoutines(this, c => c == routine); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
	/// <summary>
	/// This stub's RequireComponent takes at most two types, unlike Unity, which also has a
	/// three-type constructor and an m_Type2 field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
}
