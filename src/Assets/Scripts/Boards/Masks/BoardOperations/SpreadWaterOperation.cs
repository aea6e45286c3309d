/*
 * Adds a water tile at the operation's position, or at its piece's position, when the water mode
 * manager allows it.
 */
using strange.extensions.injector.api;

public class SpreadWaterOperation : BoardOperation
{
	[Inject]
	public IBoardTileFactory BoardTileFactory { get; set; }

	[Inject]
	public IWaterGameModeManager WaterGameModeManager { get; set; }
	
	public SpreadWaterOperation()
		: base()
	{
	}

	public override BoardOperationPriorityEnum Priority
	{
	    get { return BoardOperationPriorityEnum.SpreadWaterOperation; }
	}
	
	public override void Execute()
	{
		if (!HasPosition && Piece != null)
		{
			Position = Piece.Position;
		}

		if (HasPosition)
		{
			Point position = Position;
			if (WaterGameModeManager.CanAddWater(position))
			{
				BoardTileVO tile = BoardTileFactory.ProduceTile(position.X, position.Y, TileTypeEnum.Water);
				// The new tile carries this operation, so a later GetAttachedOperations on that
				// cell clones it and can spread water again from there.
				tile.AttachedOperation = this;
				WaterGameModeManager.AddWater(position, tile, false);
			}
		}
	}
}
