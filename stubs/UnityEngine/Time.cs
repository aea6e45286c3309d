// Stand-in for UnityEngine (Unity engine): Time; the player loop sets the frame times.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch s_sinceStartup = Stopwatch.StartNew();

		// Scaled seconds of the last frame and since the first frame; advanced by the player loop.
		internal static float s_deltaTime;
		internal static double s_time;

		public static float deltaTime
		{
			get { return s_deltaTime; }
		}

		public static float time
		{
			get { return (float)s_time; }
		}

		public static float timeScale { get; set; } = 1f;

		public static float realtimeSinceStartup
		{
			get { return (float)s_sinceStartup.Elapsed.TotalSeconds; }
		}

		// One frame of the given real seconds, scaled by timeScale.
		internal static void Advance(float seconds)
		{
			s_deltaTime = seconds * timeScale;
			s_time += s_deltaTime;
		}
	}
}
