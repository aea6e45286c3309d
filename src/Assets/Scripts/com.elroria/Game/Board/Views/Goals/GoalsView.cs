using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// Manages the display and updates of individual GoalView instances within a goals view.
/// </summary>
public class GoalsView : View
{
    /// <summary>
    /// Prefab for the GoalView.
    /// </summary>
    [SerializeField]
    private GoalView GoalPrefab;
	public List<GoalView> Goals = new List<GoalView>();
    /// <summary>
    /// Creates a GoalView instance for the given goal.
    /// </summary>
    /// <param name="goal">The goal to display.</param>
    public void AddGoal(IGraphicGoal goal)
    {
        // Instantiate a new GoalView prefab.
        GoalView newGoal = Instantiate(GoalPrefab);
        newGoal.Goal = goal;
        if(goal.GraphicType == GraphicGoalType.SPRITE)
        {
            newGoal.Image.gameObject.SetActive(true);
            // Resources.Load returns null if nothing is found at GraphicPath.
            newGoal.Image.sprite = Resources.Load<Sprite>(goal.GraphicPath);
        }
		else
		{
            newGoal.Animation.gameObject.SetActive(true);
            newGoal.Animation.skeletonDataAsset = Resources.Load<SkeletonDataAsset>(goal.GraphicPath);
            // The skeleton is restarted so the new data asset takes effect.
            BoardHelper.RestartSkeletonAnimation(newGoal.Animation);

        }
        // Sets the current status before subscribing, since later changes arrive only through the
        // event.
        newGoal.UpdateStatus(goal.Status);

        // Parent it to this GoalsView.
        newGoal.transform.SetParent(transform, false);

        // Removed again in RemoveGoals.
        goal.StatusUpdated += newGoal.UpdateStatus;
        Goals.Add(newGoal);
        // Coroutines cannot start on an inactive object. In that case GraphicPosition is not set.
        if (gameObject.activeInHierarchy)
            StartCoroutine(UpdateGraphicPosition(newGoal, goal));
    }

    /// <summary>
    /// Coroutine to update the graphic position of a goal after a frame has passed.
    /// </summary>
    /// <param name="goalView">The goal view whose position is to be updated.</param>
    /// <param name="goal">The goal containing the position information.</param>
    /// <returns>An IEnumerator for the coroutine.</returns>
    private IEnumerator UpdateGraphicPosition(GoalView goalView, IGraphicGoal goal) {
        // Waits a frame so layout has placed the new child before its position is read.
        yield return 0; // Wait one frame.
        // Stored as a world position.
        goal.GraphicPosition = transform.TransformPoint(goalView.transform.localPosition);
    }

    /// <summary>
    /// Removes all GoalView instances from this view.
    /// </summary>
    public void RemoveGoals()
    {
		if (Goals != null)
		{
			foreach (GoalView goal in Goals)
			{
				if (goal.Goal!=null)
                goal.Goal.StatusUpdated -= goal.UpdateStatus;
            }
			// Drops the list references only.
			Goals.Clear();
		}
    }
}
