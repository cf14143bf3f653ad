// Stand-in for the Unity engine (UnityEngine.Random): System.Random underneath.
using System;

namespace UnityEngine
{
	public static partial class Random
	{
		static readonly System.Random s_Rng = new System.Random();

		public static float value => (float)Math.Min(1.0, s_Rng.NextDouble() * (1.0 + 1e-7));
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
		public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? s_Rng.Next(minInclusive, maxExclusive) : minInclusive - (int)Math.Floor(s_Rng.NextDouble() * ((long)minInclusive - maxExclusive));
	}
}
