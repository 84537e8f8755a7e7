// Stand-in for NGUI 3.x UIPlayAnimation and ActiveAnimation: a click plays the target's clip, turning its object on before and off after as set; there are no clips here, so a play ends at once.
using UnityEngine;
using AnimationOrTween;

public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;
	public Direction playDirection = Direction.Forward;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

	bool mActivated;

	void OnClick()
	{
		if (enabled) Play(true, false);
	}

	/// <summary>Plays forward (playDirection) or back; onlyIfDifferent skips a play in the same direction as the last one.</summary>
	public void Play(bool forward, bool onlyIfDifferent)
	{
		if (target == null) return;
		if (onlyIfDifferent)
		{
			if (mActivated == forward) return;
			mActivated = forward;
		}
		Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);
		ActiveAnimation.Play(target, clipName, dir, ifDisabledOnPlay, disableWhenFinished);
	}
}

public class ActiveAnimation : MonoBehaviour
{
	Direction mDisableDirection = Direction.Toggle;
	Direction mLastDirection;

	/// <summary>An inactive object is played only with EnableThenPlay, which turns it on first. Null when nothing plays.</summary>
	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (!anim.gameObject.activeInHierarchy)
		{
			if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
			NGUITools.SetActive(anim.gameObject, true);
		}
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		aa.mDisableDirection = (Direction)(int)disableCondition;
		aa.mLastDirection = playDirection;
		aa.enabled = true;
		return aa;
	}

	/// <summary>The frame after the play, the clip is over: the object is turned off if it was played in the direction that disables it.</summary>
	void Update()
	{
		enabled = false;
		if (mDisableDirection != Direction.Toggle && mLastDirection == mDisableDirection) NGUITools.SetActive(gameObject, false);
	}
}
