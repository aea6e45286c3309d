/// <summary>
/// Adds water at board positions, checks whether a position can take water, and initializes itself.
/// </summary>
public interface IWaterGameModeManager
{
    void AddWater(Point position,BoardTileVO tileVo = null, bool addSilently = false);
    
	bool CanAddWater (Point pos);

	void Initialize();

}
