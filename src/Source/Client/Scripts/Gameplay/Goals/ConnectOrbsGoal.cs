using System;

/// <summary>
/// Goal evaluator related to the water game mode
/// </summary>
internal class ConnectOrbsGoal : IGoalEvaluator, IGraphicGoal
{
    /// <summary>
    /// Raised with the Status text after every AddConnectedOrbs call.
    /// </summary>
    public event Action<string> StatusUpdated;
    
    /// <summary>
    /// Path to the goal graphic
    /// </summary>
    public string GraphicPath
    {
        get { return "UI/Goals/Images/connect_open"; }
    }

    /// <summary>
    /// Graphic type for the goal
    /// </summary>
    public GraphicGoalType GraphicType
    {
        get { return GraphicGoalType.Sprite; }
    }

    /// <summary>
    /// Position of the goal
    /// </summary>
    public UnityEngine.Vector2 GraphicPosition { get; set; }
    
    /// <summary>
    /// Amount of orbs contained in the board
    /// </summary>
    private readonly uint _totalOrbCount;
    
    /// <summary>
    /// Number of connected orbs 
    /// </summary>
    private uint _connectedOrbCount;

    /// <summary>
    /// Creates and initializes goal
    /// </summary>
    /// <param name="totalOrbCount">Amount of orbs contained in the board</param>
    public ConnectOrbsGoal(uint totalOrbCount)
    {
        _totalOrbCount = totalOrbCount;
    }

    /// <summary>
    /// Increases number of connected orbs
    /// </summary>
    /// <param name="count">Number of connected orbs to increase counter by</param>
    public void AddConnectedOrbs(uint count)
    {
        // The count is not capped, so it can pass the total. Status may then read "5 / 4".
        _connectedOrbCount += count;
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
        return _connectedOrbCount >= _totalOrbCount;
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
        get { return _connectedOrbCount + " / " + _totalOrbCount; }
    }

    /// <summary>
    /// Amount of orbs left to connect
    /// </summary>
    public string Left
    {
        get
        {
            // Guarded explicitly because unsigned subtraction would wrap once the connected count
            // passes the total.
            return (_connectedOrbCount < _totalOrbCount ? _totalOrbCount - _connectedOrbCount : 0).ToString();
        }
    }

    /// <summary>
    /// Current goal progress
    /// </summary>
    public float Progress
    {
        // Can exceed 1 because the count is not capped; 5 of 4 gives 1.25. A total of 0 reports 1.
        get { return _totalOrbCount > 0 ? ((float)_connectedOrbCount / _totalOrbCount) : 1f; }
    }
}
