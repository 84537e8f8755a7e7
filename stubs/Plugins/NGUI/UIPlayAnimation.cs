// Stand-in for NGUI 3.x UIPlayAnimation: plays an animation clip forward or back; there are no clips here.
using UnityEngine;
using AnimationOrTween;

public class UIPlayAnimation : MonoBehaviour
{
	public string clipName;

	/// <summary>The direction of the last play.</summary>
	public Direction playDirection = Direction.Forward;

	public void Play(bool forward, bool onlyIfDifferent)
	{
		Direction dir = forward ? Direction.Forward : Direction.Reverse;
		if (onlyIfDifferent && dir == playDirection) return;
		playDirection = dir;
	}
}
