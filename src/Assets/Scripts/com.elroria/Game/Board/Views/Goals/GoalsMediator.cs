using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Handles the logic for GoalsView.
/// </summary>
public class GoalsMediator : Mediator
{
	/// <summary>
	/// Injected GoalsView dependency.
	/// </summary>
	[Inject]
	public GoalsView View { get; set; }

	/// <summary>
	/// Injected IGoalsTracker dependency.
	/// </summary>
	[Inject]
	public IGoalsTracker GoalsTracker { get; set; }
    /// <summary>
	/// Called when the mediator is initialized.
	/// </summary>
	[PostConstruct]
	public void Init()
    {
		// Subscribes right after injection, not in OnRegister.
		GoalsTracker.GoalAdded += GoalAdded;
    }
    public override void OnRemove()
    {
		GoalsTracker.GoalAdded -= GoalAdded;
        // Unsubscribes from the tracker first, then drops the goal views' status subscriptions.
        View.RemoveGoals();
    }



    /// <summary>
    /// Callback for when a goal is added.
    /// </summary>
    /// <param name="evaluator">The goal evaluator that was added.</param>
    private void GoalAdded(IGoalEvaluator evaluator)
    {
        // Only graphic goals get a view. Other evaluators are ignored.
        if (evaluator is IGraphicGoal)
        {

            View.AddGoal((IGraphicGoal)evaluator);
        }
    }
}
