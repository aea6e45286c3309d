/// <summary>
/// One cell of a shape (BalancingShapesParser): its position and its number in the shape's sequence.
/// </summary>
public class BalancingShapeLocalPosition
{
    public int X;
    public int Y;
    public int SequenceNumber;

    public static implicit operator Point(BalancingShapeLocalPosition position)
    {
        return new Point(position.X, position.Y);
    }
}
