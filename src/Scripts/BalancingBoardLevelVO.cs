using System.Collections.Generic;

/// <summary>
/// The level being played: its id (the level ordinal) and the scores needed for one, two and three stars, ascending.
/// </summary>
public class BalancingBoardLevelVO
{
    public int Id { get; set; }

    public List<int> StarThresholds { get; set; }
}
