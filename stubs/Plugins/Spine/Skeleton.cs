// Stand-in for the Spine 2.x runtime's Skeleton, SkeletonData, Animation, Event, AtlasPage and ExposedList: the data lists the animations its art holds.
using System;

namespace Spine
{
	public class Skeleton
	{
		internal float r = 1, g = 1, b = 1, a = 1;

		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }
	}

	public class SkeletonData
	{
		public ExposedList<Animation> Animations = new ExposedList<Animation>();

		/// <summary>Null when the data has no animation of that name.</summary>
		public Animation FindAnimation(string animationName)
		{
			if (animationName == null) throw new ArgumentNullException("animationName");
			return Animations.Find(a => a.Name == animationName);
		}
	}

	public class Animation
	{
		/// <summary>The length given to an animation whose art is not here.</summary>
		public const float PlaceholderDuration = 1f;

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }
		public float Duration { get; set; }
	}

	public class Event
	{
	}

	public class AtlasPage
	{
	}

	public class ExposedList<T> : System.Collections.Generic.List<T>
	{
	}
}
