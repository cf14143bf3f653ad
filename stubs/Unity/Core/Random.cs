// Stand-in for the Unity engine (UnityEngine.Random): System.Random underneath, seeded by InitState.
using System;

namespace UnityEngine
{
	public static partial class Random
	{

		static System.Random s_Rng = new System.Random();
		static long s_Calls;

		static double Next() { s_Calls++; return s_Rng.NextDouble(); }

		public static float value => (float)Math.Min(1.0, Next() * (1.0 + 1e-7));
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive == maxExclusive) return minInclusive;
			if (minInclusive < maxExclusive) return minInclusive + (int)Math.Floor(Next() * ((long)maxExclusive - minInclusive));
			return minInclusive - (int)Math.Floor(Next() * ((long)minInclusive - maxExclusive));
		}
	}
}
