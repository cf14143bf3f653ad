// Stand-in for the Unity engine (UnityEngine.Random): System.Random underneath, seeded by InitState.
using System;

namespace UnityEngine
{
	public static partial class Random
	{
		[Serializable]
		public partial struct State
		{
			internal int seed;
			internal long calls;
		}

		static System.Random s_Rng = new System.Random();
		static int s_Seed = Environment.TickCount;
		static long s_Calls;

		static double Next() { s_Calls++; return s_Rng.NextDouble(); }

		public static void InitState(int seed) { s_Seed = seed; s_Rng = new System.Random(seed); s_Calls = 0; }
		[Obsolete] public static int seed { get => s_Seed; set => InitState(value); }
		public static State state
		{
			get => new State { seed = s_Seed, calls = s_Calls };
			set { InitState(value.seed); for (long i = 0; i < value.calls; i++) Next(); }
		}

		// Inclusive of both ends.
		public static float value => (float)Math.Min(1.0, Next() * (1.0 + 1e-7));
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
		// Max is exclusive; when max < min the result lies in (max, min].
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive == maxExclusive) return minInclusive;
			if (minInclusive < maxExclusive) return minInclusive + (int)Math.Floor(Next() * ((long)maxExclusive - minInclusive));
			return minInclusive - (int)Math.Floor(Next() * ((long)minInclusive - maxExclusive));
		}
		[Obsolete] public static float RandomRange(float min, float max) => Range(min, max);
		[Obsolete] public static int RandomRange(int min, int max) => Range(min, max);

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					float x = (float)(Next() * 2 - 1), y = (float)(Next() * 2 - 1);
					if (x * x + y * y <= 1f) return new Vector2(x, y);
				}
			}
		}
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					var v = new Vector3((float)(Next() * 2 - 1), (float)(Next() * 2 - 1), (float)(Next() * 2 - 1));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = insideUnitSphere;
					if (v.sqrMagnitude > 1e-6f) return v.normalized;
				}
			}
		}
		public static Quaternion rotation
		{
			get
			{
				while (true)
				{
					var q = new Quaternion((float)(Next() * 2 - 1), (float)(Next() * 2 - 1), (float)(Next() * 2 - 1), (float)(Next() * 2 - 1));
					float m = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
					if (m > 1e-6f && m <= 1f) return Quaternion.Normalize(q);
				}
			}
		}
		public static Quaternion rotationUniform => rotation;

		public static Color ColorHSV() => ColorHSV(0f, 1f, 0f, 1f, 0f, 1f, 1f, 1f);
		public static Color ColorHSV(float hueMin, float hueMax) => ColorHSV(hueMin, hueMax, 0f, 1f, 0f, 1f, 1f, 1f);
		public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax) => ColorHSV(hueMin, hueMax, saturationMin, saturationMax, 0f, 1f, 1f, 1f);
		public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax) => ColorHSV(hueMin, hueMax, saturationMin, saturationMax, valueMin, valueMax, 1f, 1f);
		public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
		{
			Color c = Color.HSVToRGB(Mathf.Lerp(hueMin, hueMax, value), Mathf.Lerp(saturationMin, saturationMax, value), Mathf.Lerp(valueMin, valueMax, value), true);
			c.a = Mathf.Lerp(alphaMin, alphaMax, value);
			return c;
		}
	}
}
