// Stand-in for the Unity engine (UnityEngine.AnimationCurve, Keyframe, Gradient, WrapMode): curve and gradient evaluation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum WeightedMode { None = 0, In = 1, Out = 2, Both = 3 }

	[Serializable]
	public partial struct Keyframe
	{
		public float time, value, inTangent, outTangent, inWeight, outWeight;
		public WeightedMode weightedMode;
		public int tangentMode;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
			inWeight = outWeight = 1f / 3f; weightedMode = WeightedMode.None; tangentMode = 0;
		}
	}

	[Serializable]
	public partial class AnimationCurve : IEquatable<AnimationCurve>
	{
		readonly List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public WrapMode preWrapMode = WrapMode.ClampForever;
		public WrapMode postWrapMode = WrapMode.ClampForever;

		public Keyframe[] keys
		{
			get => m_Keys.ToArray();
			set
			{
				m_Keys.Clear();
				if (value != null) m_Keys.AddRange(value);
				m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
			}
		}

		static float WrapTime(float time, float start, float end, WrapMode mode)
		{
			float len = end - start;
			if (len <= 0f) return start;
			if (mode == WrapMode.Loop) return start + Mathf.Repeat(time - start, len);
			if (mode == WrapMode.PingPong) return start + Mathf.PingPong(time - start, len);
			return Mathf.Clamp(time, start, end);
		}

		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (n == 1) return m_Keys[0].value;
			float start = m_Keys[0].time, end = m_Keys[n - 1].time;
			if (time < start) time = WrapTime(time, start, end, preWrapMode);
			else if (time > end) time = WrapTime(time, start, end, postWrapMode);
			int i = 1;
			while (i < n - 1 && m_Keys[i].time < time) i++;
			Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return time >= k1.time ? k1.value : k0.value;
			float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
			float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
			return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
			float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}
		public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);

		public bool Equals(AnimationCurve other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			if (other.m_Keys.Count != m_Keys.Count) return false;
			for (int i = 0; i < m_Keys.Count; i++) if (!m_Keys[i].Equals(other.m_Keys[i])) return false;
			return preWrapMode == other.preWrapMode && postWrapMode == other.postWrapMode;
		}
		public override bool Equals(object o) => o is AnimationCurve c && Equals(c);
		public override int GetHashCode() => m_Keys.Count;
	}

	public enum GradientMode { Blend = 0, Fixed = 1, PerceptualBlend = 2 }

	[Serializable]
	public partial struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	[Serializable]
	public partial struct GradientAlphaKey
	{
		public float alpha, time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	[Serializable]
	public partial class Gradient : IEquatable<Gradient>
	{
		GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public GradientMode mode = GradientMode.Blend;

		public Color Evaluate(float time)
		{
			time = Mathf.Clamp01(time);
			Color c = Color.white;
			int n = m_ColorKeys.Length;
			if (n > 0)
			{
				if (time <= m_ColorKeys[0].time) c = m_ColorKeys[0].color;
				else if (time >= m_ColorKeys[n - 1].time) c = m_ColorKeys[n - 1].color;
				else
				{
					int i = 1;
					while (m_ColorKeys[i].time < time) i++;
					GradientColorKey a = m_ColorKeys[i - 1], b = m_ColorKeys[i];
					c = mode == GradientMode.Fixed ? b.color : Color.LerpUnclamped(a.color, b.color, (time - a.time) / (b.time - a.time));
				}
			}
			float alpha = 1f;
			int m = m_AlphaKeys.Length;
			if (m > 0)
			{
				if (time <= m_AlphaKeys[0].time) alpha = m_AlphaKeys[0].alpha;
				else if (time >= m_AlphaKeys[m - 1].time) alpha = m_AlphaKeys[m - 1].alpha;
				else
				{
					int i = 1;
					while (m_AlphaKeys[i].time < time) i++;
					GradientAlphaKey a = m_AlphaKeys[i - 1], b = m_AlphaKeys[i];
					alpha = mode == GradientMode.Fixed ? b.alpha : Mathf.LerpUnclamped(a.alpha, b.alpha, (time - a.time) / (b.time - a.time));
				}
			}
			c.a = alpha;
			return c;
		}

		public bool Equals(Gradient other) => other is not null && mode == other.mode && ((System.Collections.IStructuralEquatable)m_ColorKeys).Equals(other.m_ColorKeys, System.Collections.StructuralComparisons.StructuralEqualityComparer)
			&& ((System.Collections.IStructuralEquatable)m_AlphaKeys).Equals(other.m_AlphaKeys, System.Collections.StructuralComparisons.StructuralEqualityComparer);
		public override bool Equals(object o) => o is Gradient g && Equals(g);
		public override int GetHashCode() => m_ColorKeys.Length ^ (m_AlphaKeys.Length << 4);
	}
}
