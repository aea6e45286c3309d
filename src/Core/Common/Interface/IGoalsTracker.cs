/*
 * Goal registry whose Track and Clear return the tracker so calls can be chained. Track defaults
 * to High priority, and GoalAdded passes the evaluator that was added.
 */
using System;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IGoalsTracker
	{
		event Action<IGoalEvaluator> GoalAdded;

		IGoalsTracker Track(IGoalEvaluator evaluator, uint goalPriority = GoalPriority.High);

		T GetEvaluator<T>() where T : IGoalEvaluator;

		IGoalEvaluator GetEvaluator(Type type);

		GoalStatus GetGoalsStatus();

		IGoalsTracker Clear();
	}
}
