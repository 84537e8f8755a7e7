// Stand-in for LeanTween's LTSpline: only its points are read.
using UnityEngine;

public class LTSpline
{
	public Vector3[] pts;

	public LTSpline(params Vector3[] pts)
	{
		this.pts = (Vector3[])pts.Clone();
	}
}
