// Stand-in for NGUI 3.x UIBasicSprite and UISprite: a sprite name in an atlas, and a fill amount.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	public override Texture mainTexture
	{
		get { return atlas != null && atlas.spriteMaterial != null ? atlas.spriteMaterial.mainTexture : null; }
	}
}
