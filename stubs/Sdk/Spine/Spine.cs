// Stand-in for the Spine runtime (Spine): skeleton data, skins, bones and an AnimationState whose tracks advance in time (no rendering, no mixing).
using System;
using System.Collections.Generic;

namespace Spine
{
	public partial class ExposedList<T> : List<T>
	{
		public ExposedList() { }
	}

	public interface Timeline { }

	public partial class Animation
	{
		public string Name { get; }
		public float Duration { get; set; }
		public ExposedList<Timeline> Timelines { get; set; } = new ExposedList<Timeline>();

		public Animation(string name, ExposedList<Timeline> timelines, float duration)
		{
			Name = name ?? throw new ArgumentNullException(nameof(name));
			Timelines = timelines ?? new ExposedList<Timeline>();
			Duration = duration;
		}

		public Animation(string name, float duration) : this(name, null, duration) { }

		public override string ToString() => Name;
	}

	public partial class BoneData
	{
		public string Name { get; }
		public BoneData Parent { get; }
		public float X,Y,Rotation,ScaleX = 1f,ScaleY = 1f,ShearX,ShearY;
		public override string ToString() => Name;
	}

	public partial class Bone
	{
		public BoneData Data { get; }
		public Skeleton Skeleton { get; }
		public Bone Parent { get; }
		public ExposedList<Bone> Children { get; } = new ExposedList<Bone>();
		public float X, Y, Rotation, ScaleX = 1f, ScaleY = 1f, ShearX, ShearY;
		public float WorldX,WorldY;

		public Bone(BoneData data, Skeleton skeleton, Bone parent)
		{
			Data = data;
			Skeleton = skeleton;
			Parent = parent;
			SetToSetupPose();
		}

		public void SetToSetupPose()
		{
			if (Data == null) return;
			X = Data.X; Y = Data.Y; Rotation = Data.Rotation;
			ScaleX = Data.ScaleX; ScaleY = Data.ScaleY; ShearX = Data.ShearX; ShearY = Data.ShearY;
		}

		public void UpdateWorldTransform()
		{
			WorldX = (Parent?.WorldX ?? Skeleton?.X ?? 0f) + X;
			WorldY = (Parent?.WorldY ?? Skeleton?.Y ?? 0f) + Y;
		}
		public override string ToString() => Data?.Name;
	}

	public partial class SlotData
	{
		public string Name { get; }
		public BoneData BoneData { get; }
		public override string ToString() => Name;
	}

	public partial class Slot
	{
		public SlotData Data { get; }
		public Bone Bone { get; }
		public Slot(SlotData data, Bone bone) { Data = data; Bone = bone; }
		public override string ToString() => Data?.Name;
	}

	public partial class Skin
	{
		public string Name { get; }
		public Skin(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }
		public override string ToString() => Name;
	}

	public partial class SkeletonData
	{
		public string Name;
		public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
		public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();
		public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();
		public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
		public Skin DefaultSkin;

		public Animation FindAnimation(string animationName)
		{
			if (string.IsNullOrEmpty(animationName)) return null;
			foreach (var a in Animations) if (a.Name == animationName) return a;
			var created = new Animation(animationName, 1f);
			Animations.Add(created);
			return created;
		}

		public Skin FindSkin(string skinName)
		{
			if (string.IsNullOrEmpty(skinName)) return null;
			foreach (var s in Skins) if (s.Name == skinName) return s;
			var created = new Skin(skinName);
			Skins.Add(created);
			return created;
		}

		public override string ToString() => Name ?? base.ToString();
	}

	public partial class Skeleton
	{
		public SkeletonData Data { get; }
		public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();
		public ExposedList<Slot> Slots { get; } = new ExposedList<Slot>();
		public ExposedList<Slot> DrawOrder { get; } = new ExposedList<Slot>();
		public Skin Skin { get; set; }
		public float X, Y, ScaleX = 1f, ScaleY = 1f, Time;

		public Skeleton(SkeletonData data)
		{
			Data = data ?? throw new ArgumentNullException(nameof(data));
			foreach (var bd in data.Bones)
			{
				Bone parent = bd.Parent == null ? null : FindBone(bd.Parent.Name);
				var bone = new Bone(bd, this, parent);
				parent?.Children.Add(bone);
				Bones.Add(bone);
			}
			foreach (var sd in data.Slots)
			{
				var slot = new Slot(sd, sd.BoneData == null ? null : FindBone(sd.BoneData.Name));
				Slots.Add(slot);
				DrawOrder.Add(slot);
			}
			Skin = data.DefaultSkin;
		}

		public void SetSkin(string skinName)
		{
			var skin = Data.FindSkin(skinName);
			if (skin == null) throw new ArgumentException("Skin not found: " + skinName, nameof(skinName));
			SetSkin(skin);
		}

		public void SetSkin(Skin newSkin) => Skin = newSkin;
		public void UpdateWorldTransform() { foreach (var b in Bones) b.UpdateWorldTransform(); }
		public void Update(float delta) => Time += delta;

		public Bone FindBone(string boneName)
		{
			foreach (var b in Bones) if (b.Data.Name == boneName) return b;
			return null;
		}
	}

	public partial class AnimationStateData
	{
		public SkeletonData SkeletonData { get; }
		public float DefaultMix;
		readonly Dictionary<(string, string), float> m_Mix = new Dictionary<(string, string), float>();

		public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData ?? throw new ArgumentNullException(nameof(skeletonData)); }

		public void SetMix(string fromName, string toName, float duration) => SetMix(SkeletonData.FindAnimation(fromName), SkeletonData.FindAnimation(toName), duration);
		public void SetMix(Animation from, Animation to, float duration) => m_Mix[(from.Name, to.Name)] = duration;
		public float GetMix(Animation from, Animation to) => from != null && to != null && m_Mix.TryGetValue((from.Name, to.Name), out var d) ? d : DefaultMix;
	}

	public delegate void TrackEntryDelegate(TrackEntry trackEntry);

	public partial class TrackEntry
	{
		public Animation Animation { get; internal set; }
		public TrackEntry Next { get; internal set; }
		public TrackEntry Previous { get; internal set; }
		public TrackEntry MixingTo { get; internal set; }
		public int TrackIndex { get; internal set; }
		public bool Loop { get; set; }
		public float Delay { get; set; }
		public float TrackTime { get; set; }
		public float TrackEnd { get; set; } = float.MaxValue;
		public float AnimationStart { get; set; }
		public float AnimationEnd { get; set; }
		public float AnimationLast { get; set; } = -1f;
		public float TimeScale { get; set; } = 1f;
		public float MixDuration { get; set; }

		public event TrackEntryDelegate Start,Interrupt,End,Dispose,Complete;

		internal void OnStart() => Start?.Invoke(this);
		internal void OnInterrupt() => Interrupt?.Invoke(this);
		internal void OnEnd() => End?.Invoke(this);
		internal void OnDispose() => Dispose?.Invoke(this);
		internal void OnComplete() => Complete?.Invoke(this);
		public override string ToString() => Animation == null ? "<none>" : Animation.Name;
	}

	public partial class AnimationState
	{

		public AnimationStateData Data { get; }
		public ExposedList<TrackEntry> Tracks { get; } = new ExposedList<TrackEntry>();
		public float TimeScale { get; set; } = 1f;

		public event TrackEntryDelegate Start,Interrupt,End,Dispose,Complete;

		public AnimationState(AnimationStateData data) { Data = data ?? throw new ArgumentNullException(nameof(data)); }

		void FireStart(TrackEntry e) { e.OnStart(); Start?.Invoke(e); }
		void FireInterrupt(TrackEntry e) { e.OnInterrupt(); Interrupt?.Invoke(e); }
		void FireEnd(TrackEntry e) { e.OnEnd(); End?.Invoke(e); e.OnDispose(); Dispose?.Invoke(e); }
		void FireComplete(TrackEntry e) { e.OnComplete(); Complete?.Invoke(e); }

		Animation Find(string animationName)
		{
			var a = Data.SkeletonData.FindAnimation(animationName);
			if (a == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
			return a;
		}

		TrackEntry NewEntry(int trackIndex, Animation animation, bool loop, TrackEntry last) => new TrackEntry
		{
			TrackIndex = trackIndex,
			Animation = animation,
			Loop = loop,
			AnimationEnd = animation.Duration,
			MixDuration = last == null ? 0f : Data.GetMix(last.Animation, animation)
		};

		void Expand(int index) { while (Tracks.Count <= index) Tracks.Add(null); }

		public TrackEntry GetCurrent(int trackIndex) => trackIndex >= 0 && trackIndex < Tracks.Count ? Tracks[trackIndex] : null;

		void SetCurrent(int index, TrackEntry entry, bool interrupt)
		{
			Expand(index);
			var from = Tracks[index];
			Tracks[index] = entry;
			if (from != null)
			{
				if (interrupt) FireInterrupt(from);
				from.MixingTo = entry;
				FireEnd(from);
			}
			FireStart(entry);
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => SetAnimation(trackIndex, Find(animationName), loop);

		public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			if (animation == null) throw new ArgumentNullException(nameof(animation));
			var current = GetCurrent(trackIndex);
			if (current != null)
			{
				for (var n = current.Next; n != null; n = n.Next) FireEnd(n);
				current.Next = null;
			}
			var entry = NewEntry(trackIndex, animation, loop, current);
			entry.Previous = current;
			SetCurrent(trackIndex, entry, true);
			return entry;
		}

		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < Tracks.Count; i++)
			{
				var e = Tracks[i];
				if (e == null) continue;
				float d = delta * e.TimeScale;
				if (e.Delay > 0f)
				{
					e.Delay -= d;
					if (e.Delay > 0f) continue;
					d = -e.Delay;
					e.Delay = 0f;
				}
				float prev = e.TrackTime;
				e.TrackTime += d;
				e.AnimationLast = prev;
				float duration = e.AnimationEnd - e.AnimationStart;
				if (duration > 0f)
				{
					if (e.Loop)
						for (int k = (int)(prev / duration); k < (int)(e.TrackTime / duration); k++) FireComplete(e);
					else if (prev < duration && e.TrackTime >= duration) FireComplete(e);
				}
				else if (prev == 0f && e.TrackTime > 0f) FireComplete(e);
				var next = e.Next;
				if (next != null && e.TrackTime >= next.Delay)
				{
					next.TrackTime = (e.TrackTime - next.Delay) * (e.TimeScale == 0f ? 0f : next.TimeScale / e.TimeScale);
					next.Delay = 0f;
					next.Previous = null;
					e.Next = null;
					SetCurrent(i, next, false);
				}
				else if (e.TrackTime >= e.TrackEnd)
				{
					Tracks[i] = null;
					FireEnd(e);
				}
			}
		}

		public bool Apply(Skeleton skeleton) => skeleton != null;
		public override string ToString() => string.Join(", ", Tracks);
	}

	public interface IAnimationStateComponent
	{
	}
}
