// Stand-in for LeanTween: moves objects along a line or bezier path over frames, driven by a hidden "~LeanTween" object.
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	static LeanTween driver;
	static List<LTDescr> tweens = new List<LTDescr>();

	/// <summary>Moves the object's world position to `to`, linearly over `time` seconds.</summary>
	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		return Add(new LTDescr(gameObject, false, new Vector3[] { to }, time));
	}

	/// <summary>Moves the world position along the bezier path (groups of start, handle, handle, end).</summary>
	public static LTDescr move(GameObject gameObject, Vector3[] to, float time)
	{
		return Add(new LTDescr(gameObject, false, to, time));
	}

	/// <summary>Moves the local position along the bezier path.</summary>
	public static LTDescr moveLocal(GameObject gameObject, Vector3[] to, float time)
	{
		return Add(new LTDescr(gameObject, true, to, time));
	}

	/// <summary>Stops the object's tweens without running their completion.</summary>
	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(t => t.target == gameObject);
	}

	static LTDescr Add(LTDescr descr)
	{
		if (driver == null)
		{
			GameObject go = new GameObject("~LeanTween");
			DontDestroyOnLoad(go);
			driver = go.AddComponent<LeanTween>();
		}
		tweens.Add(descr);
		return descr;
	}

	void Update()
	{
		foreach (LTDescr t in tweens.ToArray())
		{
			if (tweens.Contains(t) && t.Step(Time.deltaTime)) tweens.Remove(t);
		}
	}

	void OnDestroy()
	{
		if (driver == this) tweens.Clear();
	}
}
