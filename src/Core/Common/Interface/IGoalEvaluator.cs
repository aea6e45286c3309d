/*
 * Goal that reports status text, remaining text and a float progress, and evaluates to a
 * GoalStatus.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IGoalEvaluator
	{
		string Status { get; }

		string Left { get; }

		float Progress { get; }

		GoalStatus Evaluate();
	}
}
