using System.Collections.Generic;

/// <summary>
/// The board's balancing data: the definitions parsed at board start (pieces, tiles, shapes, matches, effects, combos)
/// and the balancing of the level being played.
/// </summary>
public class BoardBalancingModel
{
    private readonly Dictionary<string, BalancingDefinitionsShapeVO> _shapes = new Dictionary<string, BalancingDefinitionsShapeVO>();

    public BalancingBoardVO BalancingBoard { get; set; }

    public BalancingDefinitionsVO BalancingBoardDefinitions { get; set; }

    public List<MatchTestBase> BalancingBoardMatchers { get; set; }

    public List<EffectSettingsBase> BalancingEffectSettings { get; set; }

    public List<BalancingPieceVO> BalancingBoardPieces { get; set; }

    public List<BalancingTileVO> BalancingBoardTiles { get; set; }

    public void AddShapeList(List<BalancingDefinitionsShapeVO> shapeList)
    {
        foreach (BalancingDefinitionsShapeVO shape in shapeList)
        {
            _shapes[shape.Id] = shape;
        }
    }

    public BalancingDefinitionsShapeVO GetBalancingShapeById(string id)
    {
        BalancingDefinitionsShapeVO shape;
        _shapes.TryGetValue(id, out shape);
        return shape;
    }

    public MatchTestBase GetMatchTestById(string id)
    {
        return BalancingBoardMatchers.Find(match => match.Id == id);
    }

    public List<MatchTestBase> GetQuickMatchTestList()
    {
        return BalancingBoardMatchers.FindAll(match => match.QuickMatchRequired);
    }

    public EffectSettingsBase GetEffectSettingsById(string id)
    {
        return BalancingEffectSettings.Find(effect => effect.EffectId == id);
    }

    public BalancingPieceVO GetBalancingPieceById(int id)
    {
        return BalancingBoardPieces.Find(piece => piece.Id == id);
    }

    public BalancingPieceVO GetPieceByGroupAndColor(PieceGroupEnum group, PieceColorEnum color)
    {
        return BalancingBoardPieces.Find(piece => piece.Group == group && piece.Color == color);
    }

    public List<BalancingPieceVO> GetBalancingPieceListByGroup(PieceGroupEnum group)
    {
        return BalancingBoardPieces.FindAll(piece => piece.Group == group);
    }

    public List<BalancingTileVO> GetBalancingTileListByType(TileTypeEnum tileType)
    {
        return BalancingBoardTiles.FindAll(tile => tile.TileType == tileType);
    }

    /// <summary>
    /// The pieces by the name the level files give them (jsonName); pieces without one are left out.
    /// </summary>
    public Dictionary<string, BalancingPieceVO> GetBalancingPieceJsonDictionary()
    {
        Dictionary<string, BalancingPieceVO> result = new Dictionary<string, BalancingPieceVO>();
        foreach (BalancingPieceVO piece in BalancingBoardPieces)
        {
            if (!string.IsNullOrEmpty(piece.JsonName))
            {
                result[piece.JsonName] = piece;
            }
        }
        return result;
    }

    /// <summary>
    /// The tiles by the name the level files give them (jsonName); tiles without one are left out.
    /// </summary>
    public Dictionary<string, BalancingTileVO> GetBalancingTileJsonDictionary()
    {
        Dictionary<string, BalancingTileVO> result = new Dictionary<string, BalancingTileVO>();
        foreach (BalancingTileVO tile in BalancingBoardTiles)
        {
            if (!string.IsNullOrEmpty(tile.JsonName))
            {
                result[tile.JsonName] = tile;
            }
        }
        return result;
    }
}
