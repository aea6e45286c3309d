// Stand-in for the Spine runtime (namespace Spine): Skeleton, Slot, AnimationState and TrackEntry as plain state.
using System.Collections.Generic;

namespace Spine
{
	public class Skeleton
	{
		private readonly List<Slot> _slots = new List<Slot>();
		private string _skinName;

		// No skeleton data is loaded, so there are no slots.
		public List<Slot> Slots
		{
			get { return _slots; }
		}

		public void SetSkin(string skinName)
		{
			_skinName = skinName;
		}

		// No bones or slots to reset.
		public void SetToSetupPose()
		{
		}
	}

	public class Slot
	{
	}

	// The animation playing on one track.
	public class TrackEntry
	{
		internal string AnimationName;
		internal bool Loop;

		public float Time { get; internal set; }

		// No animation data is loaded: every animation lasts AnimationState.Duration.
		public float EndTime { get; internal set; }
	}

	// Which animation plays on which track. SkeletonAnimation advances it each frame: an animation completes
	// after Duration seconds (a looping one after each Duration) and raises Complete.
	public class AnimationState
	{
		internal const float Duration = 0.5f;

		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		public event CompleteDelegate Complete;

		private readonly List<TrackEntry> _tracks = new List<TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			while (_tracks.Count <= trackIndex)
				_tracks.Add(null);
			TrackEntry entry = new TrackEntry();
			entry.AnimationName = animationName;
			entry.Loop = loop;
			entry.EndTime = Duration;
			_tracks[trackIndex] = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < _tracks.Count ? _tracks[trackIndex] : null;
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex < _tracks.Count)
				_tracks[trackIndex] = null;
		}

		public void ClearTracks()
		{
			_tracks.Clear();
		}

		// Moves every track's time on; raises Complete for a track whose animation (or loop) just ended.
		internal void Update(float delta)
		{
			for (int i = 0; i < _tracks.Count; i++)
			{
				TrackEntry entry = _tracks[i];
				if (entry == null)
					continue;
				float before = entry.Time;
				entry.Time += delta;
				int loopsBefore = (int)(before / entry.EndTime);
				int loopsNow = (int)(entry.Time / entry.EndTime);
				bool completed = entry.Loop ? loopsNow > loopsBefore : before < entry.EndTime && entry.Time >= entry.EndTime;
				if (completed && Complete != null)
					Complete(this, i, entry.Loop ? loopsNow : 1);
			}
		}
	}
}

namespace Spine.Unity
{
}
