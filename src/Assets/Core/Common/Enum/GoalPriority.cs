/*
 * Uint priority constants; High is 0 and is the default priority that IGoalsTracker.Track uses.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public static class GoalPriority
	{
		public const uint High = 0;

		public const uint Low = 1u;
	}
}
