using System.Collections.Generic;

/// <summary>
/// The layout of the level being played, filled by the level parsers: its size, the tile type and gravity direction
/// of every cell (index row * Width + column), its teleports and its level data.
/// </summary>
public class BalancingBoardVO
{
    public int Width { get; set; }

    public int Height { get; set; }

    public List<TileTypeEnum> TileTypeList { get; set; }

    public List<BoardDirectionEnum> GravityDirectionList { get; set; }

    public BalancingTeleportGroupVO TeleportGroupVo { get; set; }

    public BalancingBoardLevelVO BalancingLevelVo { get; set; }
}
