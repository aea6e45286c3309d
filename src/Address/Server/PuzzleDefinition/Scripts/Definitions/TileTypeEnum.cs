/// <summary>
/// Tile kinds; None is -1, Hole 0, and the numbers 2 to 5 are unassigned.
/// </summary>
public enum TileTypeEnum
{
    None = -1,
    Hole = 0,
    Regular = 1,
    Spawner = 6,
    Teleport = 7,
    WaterField = 8,
    Water = 9,
    Lock = 10,
    Dust = 11
}
