// Stand-in for spine-unity 2.x SkeletonDataAsset, SkeletonRenderer and SkeletonAnimation: a skeleton whose animation state advances each frame.
using Spine;
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
}

public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public Skeleton skeleton;

	/// <summary>The data of the missing art: a skeleton without animations.</summary>
	protected virtual void Awake()
	{
		skeleton = new Skeleton(new SkeletonData());
	}

	public virtual void LateUpdate()
	{
	}
}

public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
{
	public Spine.AnimationState state;

	public event UpdateBonesDelegate UpdateLocal;
	public event UpdateBonesDelegate UpdateWorld;
	public event UpdateBonesDelegate UpdateComplete;

	public Skeleton Skeleton { get { return skeleton; } }

	protected override void Awake()
	{
		base.Awake();
		state = new Spine.AnimationState(skeleton.Data);
	}

	void Update()
	{
		state.Update(Time.deltaTime);
		if (UpdateLocal != null) UpdateLocal(this);
		if (UpdateWorld != null) UpdateWorld(this);
		if (UpdateComplete != null) UpdateComplete(this);
	}
}
