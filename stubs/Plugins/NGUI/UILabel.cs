// Stand-in for NGUI 3.x UILabel: keeps the text and its look; draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public int fontSize = 16;
	public int spacingX;
	public int maxLineCount;

	/// <summary>Null is kept as an empty string, as NGUI does.</summary>
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
