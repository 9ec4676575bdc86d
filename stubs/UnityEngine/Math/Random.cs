// Stand-in for UnityEngine.Random (Unity engine stand-in): one seeded System.Random, deterministic unless reseeded.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		public static void InitState(int seed)
		{
			rng = new System.Random(seed);
		}

		// 0..1, both ends inclusive.
		public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }

		// max exclusive; returns min when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}

		// Both ends inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
