// Stand-in for UnityEngine.Random (engine not available): seeded random numbers and ranges, backed by System.Random.
using System;

namespace UnityEngine
{
	public static class Random
	{
		private static System.Random s_Random;

		static Random()
		{
			Reset();
		}

		// Called by the host to start a fresh, randomly seeded generator.
		internal static void Reset()
		{
			InitState(new System.Random().Next(int.MinValue, int.MaxValue));
		}

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}

		// Uniform in [0, 1], both ends inclusive.
		public static float value => s_Random.Next(0, 0x1000001) / 16777216f;

		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (maxInclusive - minInclusive) * value;
		}

		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive <= minInclusive)
				return minInclusive;
			return s_Random.Next(minInclusive, maxExclusive);
		}
	}
}
