// Stand-in for NGUI 3.x UIPanel: depth, render queue and clipping region are kept, not drawn.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	[SerializeField] float mAlpha = 1f;

	public int depth;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>The clip region moved by the clip offset.</summary>
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}
}
