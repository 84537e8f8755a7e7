// Stand-in for NGUI 3.x UITextList: a scrolling list of text lines.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public int paragraphHistory = 100;

	public List<string> paragraphs = new List<string>();

	public void Add(string text)
	{
		paragraphs.Add(text);
		if (paragraphs.Count > paragraphHistory) paragraphs.RemoveAt(0);
	}

	public void Clear()
	{
		paragraphs.Clear();
	}
}
