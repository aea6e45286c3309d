using System;
using UnityEngine;

/// <summary>
/// Goal evaluator related to the dust collect game mode
/// </summary>
internal class SwirlGoal : IGoalEvaluator, IGraphicGoal
{
    /// <summary>
    /// Raised with the Status text after every AddDust call.
    /// </summary>
    public event Action<string> StatusUpdated;

    /// <summary>
    /// Path to the goal graphic
    /// </summary>
    public string GraphicPath
    {
        get { return "UI/Goals/Images/swirl_icon_objectives"; }
    }

    /// <summary>
    /// FUll goal count
    /// </summary>
    private int _totalCount;

    /// <summary>
    /// Current goal count
    /// </summary>
    private int _currentCount;

    /// <summary>
    /// Creates and initializes goal
    /// </summary>
    /// <param name="count">Amount of dust to be collected</param>
    public SwirlGoal(int count)
    {
        _totalCount = count;
    }

    /// <summary>
    /// Graphic type of the goal
    /// </summary>
    public GraphicGoalType GraphicType
    {
        get { return GraphicGoalType.Sprite; }
    }

    /// <summary>
    /// Position
    /// </summary>
    public Vector2 GraphicPosition { get; set; }

    /// <summary>
    /// Increases the amount of dust collected
    /// </summary>
    /// <param name="count">Amount of dust parts collected</param>
    public void AddDust(int count)
    {
        // The count is capped at the total, so overshoot never makes Left negative. For example,
        // 45 collected toward 40 shows "40/40".
        _currentCount += count;
        if (_currentCount > _totalCount)
        {
            _currentCount = _totalCount;
        }
        if (StatusUpdated != null)
        {
            StatusUpdated(Status);
        }
    }

    /// <summary>
    /// A simple evaluator
    /// </summary>
    /// <returns>Goal completion status</returns>
    private bool Condition()
    {
        // A total of 0 is met from the start.
        return _currentCount >= _totalCount;
    }

    /// <summary>
    /// Checks whether the goal is completed
    /// </summary>
    /// <returns>Goal evaluation result</returns>
    public GoalStatus Evaluate()
    {
        return Condition() ? GoalStatus.Fullfilled : GoalStatus.InProgress;
    }

    /// <summary>
    /// Text ID of the goal
    /// </summary>
    public string Status
    {
        // Unlike the other goals, there are no spaces around the slash, e.g. "12/40".
        get { return _currentCount + "/" + _totalCount; }
    }

    /// <summary>
    /// Amount of dust left to collect
    /// </summary>
    public string Left
    {
        get
        {
            return (_totalCount - _currentCount).ToString();
        }
    }

    /// <summary>
    /// Current goal progress
    /// </summary>
    public float Progress
    {
        // For example, 12 of 40 gives 0.3; the cap in AddDust keeps this at or below 1.
        get { return (float) _currentCount/_totalCount; }
    }
}
