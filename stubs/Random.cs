// Stand-in for Unity's Random: one seeded generator that the host can reseed.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>The top is excluded; with the bounds reversed the result lies in max+1..min.</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
