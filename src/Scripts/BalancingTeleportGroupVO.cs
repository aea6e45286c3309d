using System.Collections.Generic;

/// <summary>
/// The teleports of a level (BoardTeleporterTile).
/// </summary>
public class BalancingTeleportGroupVO
{
    public List<BalancingTeleportVO> TeleportList = new List<BalancingTeleportVO>();

    public BalancingTeleportVO GetTeleportByEnterPosition(Point position)
    {
        return TeleportList.Find(teleport => teleport.EnterPosition == position);
    }

    public BalancingTeleportVO GetTeleportByExitPosition(Point position)
    {
        return TeleportList.Find(teleport => teleport.ExitPosition == position);
    }
}
