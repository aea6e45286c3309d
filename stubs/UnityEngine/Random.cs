// Stand-in for UnityEngine (Unity engine): Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		// Integer in [min, max), or min when max <= min.
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_random.Next(min, max);
		}

		public static float value
		{
			get { return (float)s_random.NextDouble(); }
		}
	}
}
