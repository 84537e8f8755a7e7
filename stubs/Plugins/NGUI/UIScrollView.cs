// Stand-in for NGUI 3.x UIScrollView and UIDragScrollView: a scrolled panel that can be put back at its start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;

	Vector3 mStartPos;
	Vector2 mStartOffset;

	void Awake()
	{
		mStartPos = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) mStartOffset = panel.clipOffset;
	}

	/// <summary>Scrolls back to where the view started: position and clip offset.</summary>
	public void ResetPosition()
	{
		transform.localPosition = mStartPos;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = mStartOffset;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
