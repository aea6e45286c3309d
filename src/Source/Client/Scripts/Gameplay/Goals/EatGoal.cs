using System;

/// <summary>
/// Goal evaluator used during the eat gameplay
/// </summary>
internal class EatGoal : IGoalEvaluator, IGraphicGoal
{
    /// <summary>
    /// Raised with the Status text after every AddChocolate call.
    /// </summary>
    public event Action<string> StatusUpdated;

    /// <summary>
    /// Path to the goal graphic
    /// </summary>
    public string GraphicPath { get { return "UI/Goals/Images/eat_mode_blocker"; } }

    /// <summary>
    /// Graphic type
    /// </summary>
    public GraphicGoalType GraphicType { get { return GraphicGoalType.Sprite; } }

    /// <summary>
    /// Position of the goal
    /// </summary>
    public UnityEngine.Vector2 GraphicPosition { get; set; }

    /// <summary>
    /// Amount of chocolate tiles to eat
    /// </summary>
    private int _chocolateCount;

    /// <summary>
    /// Creates and initializes goal
    /// </summary>
    /// <param name="count">Amount of chocolate tiles to eat</param>
    public EatGoal(int count)
    {
        // The field counts down: it holds the chocolate still to eat, and the goal is met at zero
        // or below.
        _chocolateCount = count;
    }

    /// <summary>
    /// Increases/decreases amount of eaten chocolate
    /// </summary>
    /// <param name="count">Amount of chocolate blocks to add/remove</param>
    public void AddChocolate(int count)
    {
        // Negative values lower the remaining count. Nothing clamps it, so it can drop below zero.
        _chocolateCount += count;
        if (StatusUpdated != null)
        {
            StatusUpdated(Status);
        }
    }

    /// <summary>
    /// A simple condition checker
    /// </summary>
    /// <returns>True if the condition is truthy, false otherwise</returns>
    private bool Condition()
    {
        return _chocolateCount <= 0;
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
        // Empty once the goal is met; otherwise shows the remaining count only, with no total.
        get { return Condition() ? string.Empty : (string.Empty + _chocolateCount); }
    }

    /// <summary>
    /// Amount of objectives left to complete
    /// </summary>
    public string Left
    {
        get
        {
            // Can be zero or negative once the goal is met.
            return _chocolateCount.ToString();
        }
    }

    /// <summary>
    /// Current goal progress
    /// </summary>
    public float Progress
    {
        // All-or-nothing: 0 until every piece of chocolate is eaten, then 1.
        get { return _chocolateCount <= 0 ? 1 : 0; }
    }
}
