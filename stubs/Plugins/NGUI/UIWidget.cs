// Stand-in for NGUI 3.x UIWidget: keeps colour, size and depth; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	/// <summary>Drawn at all: enabled, active in the hierarchy and not fully transparent.</summary>
	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && color.a > 0.001f; } }

	public virtual Texture mainTexture { get; set; }

	/// <summary>Sizes the widget to its art; there is no art here.</summary>
	public virtual void MakePixelPerfect() { }
}
