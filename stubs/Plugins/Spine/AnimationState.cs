// Stand-in for the Spine 2.x runtime's AnimationState and TrackEntry: tracks keep their animation and time; no art is posed.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		SkeletonData data;
		List<TrackEntry> tracks = new List<TrackEntry>();
		float timeScale = 1f;

		public AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		public float TimeScale { get { return timeScale; } set { timeScale = value; } }

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		/// <summary>Starts the animation on the track at time 0. An animation the skeleton data lacks (its art is not here) gets a placeholder one.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation animation = data.FindAnimation(animationName) ?? new Animation(animationName, Animation.PlaceholderDuration);
			TrackEntry entry = new TrackEntry(animation, loop);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>Advances every track; a track that is not looping is cleared once it has passed its end.</summary>
		public void Update(float delta)
		{
			delta *= timeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				if (!entry.Loop && entry.Time >= entry.EndTime)
				{
					tracks[i] = null;
					continue;
				}
				entry.Time += delta * entry.TimeScale;
			}
		}
	}

	public class TrackEntry
	{
		public TrackEntry(Animation animation, bool loop)
		{
			Animation = animation;
			Loop = loop;
			EndTime = animation.Duration;
			TimeScale = 1f;
		}

		public Animation Animation { get; private set; }
		public bool Loop { get; set; }
		public float Time { get; set; }
		public float EndTime { get; set; }
		public float TimeScale { get; set; }

		public override string ToString()
		{
			return Animation.Name;
		}
	}
}
