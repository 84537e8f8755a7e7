/*
 * Contract for Spine skeleton animators: it exposes the Skeleton, three bone update events that
 * receive a SkeletonRenderer, and a LateUpdate hook.
 */
using Spine;
using UnityEngine;

public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);

public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;

    event UpdateBonesDelegate UpdateWorld;

    event UpdateBonesDelegate UpdateComplete;

    void LateUpdate();

    Skeleton Skeleton { get; }
}
