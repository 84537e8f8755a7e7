/*
 * Plays a named Spine animation once, on track 1 and without looping, a set delay after the object
 * is enabled, and cancels the pending call if the object is disabled first.
 */
using UnityEngine;

public class SpineDelay : MonoBehaviour
{
    [SerializeField]
    private GameObject _spine;

    private SkeletonAnimation _skeletonAnimation;

    [SerializeField]
    private float _delayTime = 1;

    [SerializeField]
    private string _spineAnimationName = string.Empty;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
        if (_spine != null)
        {
            _skeletonAnimation = _spine.GetComponent<SkeletonAnimation>();
            // OnDisable cancels the pending call, so each enable schedules a fresh one and
            // re-enabling restarts the delay.
            Invoke("DelayFunc", _delayTime);
        }
    }

    void DelayFunc()
    {
        // The activeSelf check skips playback if the object itself is inactive when the delay
        // ends.
        if(_skeletonAnimation != null && gameObject.activeSelf)
            _skeletonAnimation.state.SetAnimation(1,_spineAnimationName,false);
    }

    void OnDisable()
    {
        if (_skeletonAnimation != null)
        {
            CancelInvoke("DelayFunc");
        }
    }
}
