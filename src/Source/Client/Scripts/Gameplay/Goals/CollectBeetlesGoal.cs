using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Goal linked to the collect beetles game mode
/// </summary>
internal class CollectBeetlesGoal : IGoalEvaluator, IGraphicGoal
{
    /// <summary>
    /// Raised with the Status text after every AddBeatles call.
    /// </summary>
    public event Action<string> StatusUpdated;

    /// <summary>
    /// Path to the goal graphic
    /// </summary>
    public string GraphicPath
    {
        get { return "UI/Goals/Animations/collect_hud"; }
    }

    /// <summary>
    /// Graphic type of the goal
    /// </summary>
    public GraphicGoalType GraphicType
    {
        get { return GraphicGoalType.Spine; }
    }

    /// <summary>
    /// Position of the graphic
    /// </summary>
    public Vector2 GraphicPosition { get; set; }

    /// <summary>
    /// Amount of beetles to be collected
    /// </summary>
    private uint _beetlesToCollect;

    /// <summary>
    /// Amount of collected beetles
    /// </summary>
    private uint _beetlesCount;

    /// <summary>
    /// Creates goal with the specified total amount of items that need to be collected
    /// </summary>
    /// <param name="beetlesToCollect">Total amount of beetles to be collected</param>
    public CollectBeetlesGoal(uint beetlesToCollect)
    {
        _beetlesToCollect = beetlesToCollect;
    }

    /// <summary>
    /// Increases amount pf collected beetles
    /// </summary>
    /// <param name="amount">Amount of beetles to add</param>
    public void AddBeatles(uint amount)
    {
        // The count is capped at the target. For example, 7 added toward 5 shows "5 / 5". This
        // keeps the unsigned subtraction in Left from wrapping.
        _beetlesCount += amount;
        if (_beetlesCount > _beetlesToCollect)
        {
            _beetlesCount = _beetlesToCollect;
        }
        if (StatusUpdated != null)
        {
            StatusUpdated(Status);
        }
    }

    /// <summary>
    /// Checks whether the goal is completed
    /// </summary>
    /// <returns>Goal evaluation result</returns>
    public GoalStatus Evaluate()
    {
        // A target of 0 is fulfilled from the start.
        return _beetlesCount >= _beetlesToCollect ? GoalStatus.Fullfilled : GoalStatus.InProgress;
    }

    /// <summary>
    /// Text ID of the goal
    /// </summary>
    public string Status
    {
        get
        {
            var sBeetlesToCollect = Convert.ToString(_beetlesToCollect);
            var sBeetlesCollected = Convert.ToString(_beetlesCount);

            var sb = new StringBuilder();
            sb.Append(sBeetlesCollected);
            sb.Append(" / ");
            sb.Append(sBeetlesToCollect);

            return sb.ToString();
        }
    }

    /// <summary>
    /// Amount of beetles left to collect
    /// </summary>
    public string Left
    {
        get 
        {
            // Relies on the cap in AddBeatles, because unsigned subtraction would wrap if the
            // count exceeded the target.
            return (_beetlesToCollect - _beetlesCount).ToString();
        }
    }

    /// <summary>
    /// Current goal progress
    /// </summary>
    public float Progress
    {
        get
        {
            // A target of 0 reports full progress instead of dividing by zero.
            return _beetlesToCollect == 0 ? 1 : (float) _beetlesCount/_beetlesToCollect;
        }
    }
}
