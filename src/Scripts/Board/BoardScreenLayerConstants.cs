/// <summary>
/// String names of the board's screen layers. The values are plain strings, so each must match its
/// target layer exactly wherever it is used. Some values drop the "Board" part of the constant
/// name; for example, LayerBoardPiecesUnderTeleportation holds "PiecesUnderTeleportation".
/// LayerDefault holds "Default", the name of Unity's built-in default layer.
/// </summary>
public class BoardScreenLayerConstants
{
	public const string LayerDefault = "Default";
	public const string LayerCreatureBackground = "CreatureBackground";
	public const string LayerBoardTiles = "BoardTiles";
	public const string LayerBoardTilesDecorator = "BoardTilesDecorator";
	public const string LayerBoardPieces = "BoardPieces";
	public const string LayerBoardPiecesFlags = "BoardPiecesFlags";
	public const string LayerBoardPiecesUnderTeleportation = "PiecesUnderTeleportation";
	public const string LayerBoardPiecesFlagsUnderTeleportation = "PiecesFlagsUnderTeleportation";
	public const string LayerBoardTeleporters = "Teleporters";
	public const string LayerBoardTeleportersBackground = "TeleportersBackground";
	public const string LayerPowerPieceCreationHighlight = "PowerPieceCreationHighlight";
	public const string LayerPieceHighlight = "PieceHighlight";
	public const string LayerTileShade = "TileShade";
	public const string LayerTilesBorders = "TilesBorders";
	public const string LayerTilesViewport = "TilesViewport";
	public const string LayerSwitchFeedback = "SwitchFeedback";
	public const string LayerCreature = "Creature";
	public const string LayerBoardFloatingText = "BoardFloatingText";
	public const string LayerBoardFloater = "BoardFloater";
	public const string LayerPowerPieceEffects = "PowerPieceEffects";
	public const string LayerChargeJuice = "ChargeJuice";
}
