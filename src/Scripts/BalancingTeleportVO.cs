/// <summary>
/// A teleport: a piece falling into EnterPosition comes out at ExitPosition.
/// </summary>
public class BalancingTeleportVO
{
    public Point EnterPosition { get; set; }

    public Point ExitPosition { get; set; }
}
