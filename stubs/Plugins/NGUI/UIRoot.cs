// Stand-in for NGUI 3.x UIRoot and UIViewport: the top of a UI tree, scaled to the screen, and a camera fitted between two corners.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// Pixel-perfect: one unit of the UI's local space is a pixel of the screen's height, which spans two world units
	// (the UI camera's orthographic size is 1).
	void Awake()
	{
		float s = 2f / Screen.height;
		transform.localScale = new Vector3(s, s, s);
	}
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
}
