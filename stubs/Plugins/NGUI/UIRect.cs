// Stand-in for NGUI 3.x UIRect: the base of widgets and panels (cached transform, alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }
}
