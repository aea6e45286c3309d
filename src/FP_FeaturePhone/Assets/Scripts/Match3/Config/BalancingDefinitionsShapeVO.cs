using System.Collections.Generic;

/// <summary>
/// A shape from the shapes section of Config/Definitions/gameplay_definitions (BalancingShapesParser),
/// used by the match tests and the score multiplier.
/// </summary>
public class BalancingDefinitionsShapeVO
{
    public string Id;
    public int Width;
    public int Height;
    public int OriginX;
    public int OriginY;
    public int HeadX;
    public int HeadY;
    public int ScoreMultiplier;

    // The shape's cells, column/row inside the shape
    public List<BalancingShapeLocalPosition> LocalPositionList = new List<BalancingShapeLocalPosition>();

    // The shape's cells other than the head, relative to the head
    public List<BalancingShapeLocalPosition> RelativeToHeadPositionList = new List<BalancingShapeLocalPosition>();
}
