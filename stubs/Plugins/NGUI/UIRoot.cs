// Stand-in for NGUI 3.x UIRoot and UIViewport: the top of a UI tree, and a camera fitted between two corners.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
}
