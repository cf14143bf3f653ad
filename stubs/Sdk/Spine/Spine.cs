// Stand-in for the Spine runtime (Spine): skeleton data and an AnimationState whose tracks advance in time (no rendering, no mixing).
using System;
using System.Collections.Generic;

namespace Spine
{
	public partial class Animation
	{
		public string Name { get; }
		public float Duration { get; set; }
		public Animation(string name, float duration) { Name = name ?? throw new ArgumentNullException(nameof(name)); Duration = duration; }
		public override string ToString() => Name;
	}

	public partial class SkeletonData
	{
		public string Name;
		public List<Animation> Animations { get; } = new List<Animation>();

		public Animation FindAnimation(string animationName)
		{
			if (string.IsNullOrEmpty(animationName)) return null;
			foreach (var a in Animations) if (a.Name == animationName) return a;
			// An unknown name creates and keeps a new one-second animation here, while Spine's
			// FindAnimation returns null for a name the skeleton does not have.
			var created = new Animation(animationName, 1f);
			Animations.Add(created);
			return created;
		}
	}

	public partial class TrackEntry
	{
		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float TrackTime { get; set; }
		public override string ToString() => Animation.Name;
	}

	public partial class AnimationState
	{
		readonly SkeletonData m_Data;
		readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();

		public AnimationState(SkeletonData data) { m_Data = data; }

		public TrackEntry GetCurrent(int trackIndex) => trackIndex >= 0 && trackIndex < m_Tracks.Count ? m_Tracks[trackIndex] : null;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
			=> SetAnimation(trackIndex, m_Data.FindAnimation(animationName) ?? throw new ArgumentException("Animation not found: " + animationName, nameof(animationName)), loop);

		public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			var entry = new TrackEntry { Animation = animation ?? throw new ArgumentNullException(nameof(animation)), Loop = loop };
			while (m_Tracks.Count <= trackIndex) m_Tracks.Add(null);
			m_Tracks[trackIndex] = entry;
			return entry;
		}

		public void Update(float delta) { foreach (var e in m_Tracks) if (e != null) e.TrackTime += delta; }
	}
}
