// Stand-in for NGUI 3.x UIAtlas and UISpriteData: a material and its list of named sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial = new Material((Shader)null);
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISpriteData
{
	public string name = "Sprite";
}
