// Stand-in for Unity 4's UnityEngine.Random: Range (int), backed by a System.Random with a fixed
// seed so that runs repeat. The engine's Driver.Reset calls Reseed().
namespace UnityEngine
{
	public static class Random
	{
		const int Seed = 12345;
		static System.Random rng = new System.Random(Seed);

		// Start the sequence again from the fixed seed.
		public static void Reseed() { rng = new System.Random(Seed); }

		// min inclusive, max exclusive; Range(5, 5) is 5, and Range(5, 3) gives 4 or 5, as in Unity.
		public static int Range(int min, int max)
		{
			if (min < max) return min + rng.Next(max - min);
			if (min == max) return min;
			return max + 1 + rng.Next(min - max);
		}
	}
}
