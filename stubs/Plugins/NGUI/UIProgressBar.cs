// Stand-in for NGUI 3.x UIProgressBar, UISlider and UIScrollBar: a value from 0 to 1 with a thumb.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public Transform thumb;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	/// <summary>Redraws the bar for the current value; nothing is drawn here.</summary>
	public virtual void ForceUpdate() { }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}
