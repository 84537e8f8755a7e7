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
	[SerializeField] UIAtlas mAtlas;
	public string spriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public override Texture mainTexture
	{
		get { return mAtlas != null && mAtlas.spriteMaterial != null ? mAtlas.spriteMaterial.mainTexture : null; }
	}
}
