/// <summary>
/// A tile definition from Config/Definitions/tiles_definitions (BalancingTilesParser).
/// </summary>
public class BalancingTileVO
{
    public int Id;
    public string JsonName;
    public TileTypeEnum TileType;
    public string Skin;
    public string Prefab;
    public string AnimationName;
    public float Scale;
    public bool Locked;
    public bool Destructible;
    public int TargetingPriority;
}
