// Stands in for the Unity engine's Transform: parent/child tree, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		/// <summary>
		/// The scales are multiplied component by component, ignoring rotation. Unity derives
		/// lossyScale from the world matrix, so the two differ under rotated parents with
		/// non-uniform scale.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }
		public Matrix4x4 localToWorldMatrix
		{
			get { Matrix4x4 m = Matrix4x4.TRS(lp, lr, ls); return parentT == null ? m : parentT.localToWorldMatrix * m; }
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }
		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.Self ? TransformDirection(v) : v; }
		public void Rotate(Vector3 euler, Space space)
		{
			if (space == Space.Self) lr = lr * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void LookAt(Vector3 target) { if (target != position) rotation = Quaternion.LookRotation(target - position, Vector3.up); }

		// Hierarchy
		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			for (Transform a = p; a != null; a = a.parentT)
				if (a == this) { Debug.LogError("SetParent: a transform cannot become its own descendant"); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			else EngineHost.roots.Remove(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (!gameObject.asset) EngineHost.roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 s = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(s.x == 0 ? ws.x : ws.x / s.x, s.y == 0 ? ws.y : ws.y / s.y, s.z == 0 ? ws.z : ws.z / s.z);
			}
			EngineHost.SyncTree(gameObject);
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		// Under a placeholder, a child asked for by an index it doesn't reach yet is made (a placeholder too).
		public Transform GetChild(int index)
		{
			while (gameObject.placeholder && index >= children.Count) Part("Child" + children.Count);
			// Outside a placeholder, a bad index throws the List's ArgumentOutOfRangeException.
			// Unity throws a UnityException with the message "Transform child out of bounds".
			return children[index];
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A path of child names. Under a placeholder a missing child is made (a placeholder too), except a "(Clone)" or a
		// page named after its prefab, which only Instantiate makes.
		public Transform Find(string path) { return Find(path, true); }
		internal Transform Find(string path, bool make)
		{
			Transform t = this;
			foreach (string seg in path.Split('/'))
			{
				if (seg.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == seg && !c.destroyed) { next = c; break; }
				if (next == null && make && t.gameObject.placeholder && !seg.EndsWith("(Clone)") && !EngineHost.IsPage(seg)) next = t.Part(seg);
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		// A placeholder's missing part: a placeholder child.
		Transform Part(string name)
		{
			GameObject g = new GameObject(name, gameObject.asset, true);
			g.layer = gameObject.layer;
			g.transform.SetParent(this, false);
			return g.transform;
		}
	}
}
