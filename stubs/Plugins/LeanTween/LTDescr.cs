// Stand-in for LeanTween's LTDescr: one running move, with its loop setting and completion callback.
using System;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	bool local;
	Vector3[] path;
	float time;
	float passed;
	bool loop;
	bool started;
	Action onComplete;
	Action<object> onCompleteObject;
	object onCompleteParam;

	internal LTDescr(GameObject target, bool local, Vector3[] path, float time)
	{
		this.target = target;
		this.local = local;
		this.path = path;
		this.time = time;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setOnComplete(Action<object> onComplete)
	{
		onCompleteObject = onComplete;
		return this;
	}

	public LTDescr setOnCompleteParam(object onCompleteParam)
	{
		this.onCompleteParam = onCompleteParam;
		return this;
	}

	/// <summary>Starts again from the beginning each time the end is reached, for ever.</summary>
	public LTDescr setLoopClamp()
	{
		loop = true;
		return this;
	}

	/// <summary>Advances by dt and places the object; true when the tween is over (object gone or end reached without looping).</summary>
	internal bool Step(float dt)
	{
		if (target == null) return true;
		if (!started)
		{
			started = true;
			if (path.Length == 1) path = new Vector3[] { Position, path[0] };
		}
		passed += dt;
		float ratio = time > 0f ? Mathf.Min(passed / time, 1f) : 1f;
		Position = PointAt(ratio);
		if (ratio < 1f) return false;
		if (loop)
		{
			passed = 0f;
			return false;
		}
		if (onComplete != null) onComplete();
		if (onCompleteObject != null) onCompleteObject(onCompleteParam);
		return true;
	}

	Vector3 Position
	{
		get { return local ? target.transform.localPosition : target.transform.position; }
		set
		{
			if (local) target.transform.localPosition = value;
			else target.transform.position = value;
		}
	}

	/// <summary>A straight line for two points; else cubic beziers of four points each, LeanTween's order (start, handle 2, handle 1, end).</summary>
	Vector3 PointAt(float ratio)
	{
		if (path.Length == 2) return path[0] + (path[1] - path[0]) * ratio;
		int count = path.Length / 4;
		int i = Mathf.Min((int)(ratio * count), count - 1);
		float t = ratio * count - i, u = 1f - t;
		Vector3 a = path[i * 4], c2 = path[i * 4 + 1], c1 = path[i * 4 + 2], d = path[i * 4 + 3];
		return a * (u * u * u) + c1 * (3f * u * u * t) + c2 * (3f * u * t * t) + d * (t * t * t);
	}
}
