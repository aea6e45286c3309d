/*
 * Builds piece balancing records from an XML element in two passes. First the "descriptors"
 * section is read into a table keyed by name. Then each "piece" entry is parsed, and a named
 * descriptor supplies defaults for any attribute the piece leaves out. Descriptors must be parsed
 * before pieces because ParseBalancingPiece looks them up in the shared table. Only the first
 * "descriptors" child and the first "pieces" child are read, and a missing section adds no
 * descriptors or gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


public class BalancingPiecesParser : IBalancingPiecesParser
{
    /// <summary>
    /// The table persists across Parse calls on the same instance, so descriptors from an earlier
    /// source remain available.
    /// </summary>
    private readonly Dictionary<string, BalancingPieceVO> _descriptors = new Dictionary<string, BalancingPieceVO>();

    public List<BalancingPieceVO> Parse(XElement source)
    {
        ParseDescriptors(source);
        return ParsePieces(source);
    }

    private void ParseDescriptors(XElement source)
    {
        var collection = source.Elements("descriptors");

        if (collection.Any())
        {
            var pieces = collection.ElementAt(0).Elements("descriptor");

            foreach (XElement piece in pieces)
            {
                var pieceVO = ParseBalancingPiece(piece);
                // Assignment through the indexer means a later descriptor with the same name
                // replaces the earlier one. Descriptors are parsed with ParseBalancingPiece too,
                // so one can inherit from a descriptor defined above it.
                var descriptorName = XMLParseUtil.GetAttribute(piece, "name", default(string));
                _descriptors[descriptorName] = pieceVO;
            }
        }
    }

    private List<BalancingPieceVO> ParsePieces(XElement source)
    {
        var pieceList = new List<BalancingPieceVO>();

        var collection = source.Elements("pieces");

        if (collection.Any())
        {
            var pieces = collection.ElementAt(0).Elements("piece");

            foreach (XElement piece in pieces)
            {
                var pieceVO = ParseBalancingPiece(piece);
                pieceList.Add(pieceVO);
            }
        }

        return pieceList;
    }

    public BalancingPieceVO ParseBalancingPiece(XElement source)
    {
        BalancingPieceVO descriptor = null;
        // An unknown or absent name leaves descriptor null through TryGetValue, so the built-in
        // defaults below apply and no error is raised.
        var descriptorName = XMLParseUtil.GetAttribute(source, "descriptor", default(string));

        if (!string.IsNullOrEmpty(descriptorName))
        {
            _descriptors.TryGetValue(descriptorName, out descriptor);
        }

        var pieceVO = new BalancingPieceVO();

        // The id is never inherited from the descriptor; a missing id gives 0.
        pieceVO.Id =
            XMLParseUtil.GetAttribute(source, "id", default(int));

        pieceVO.Scale =
            XMLParseUtil.GetAttribute(source, "scale", descriptor != null ? descriptor.Scale : 1);

        pieceVO.Skin =
            XMLParseUtil.GetAttribute(source, "skin", descriptor != null ? descriptor.Skin : null);

        pieceVO.DestructionEffectId =
            XMLParseUtil.GetAttribute(source, "destructionEffectId",
                descriptor != null ? descriptor.DestructionEffectId : null);

        pieceVO.ActivationEffectId =
            XMLParseUtil.GetAttribute(source, "activationEffectId",
                descriptor != null ? descriptor.ActivationEffectId : null);

        pieceVO.PieceAnimationName =
            XMLParseUtil.GetAttribute(source, "animationName",
                descriptor != null ? descriptor.PieceAnimationName : null);

        pieceVO.States =
            XMLParseUtil.GetAttribute(source, "states", descriptor != null ? descriptor.States : (uint)0);

        pieceVO.StartState =
            XMLParseUtil.GetAttribute(source, "startState", descriptor != null ? descriptor.StartState : (uint)0);

        pieceVO.ScoreValue =
            XMLParseUtil.GetAttribute(source, "scoreValue", descriptor != null ? descriptor.ScoreValue : 0);

        pieceVO.TargetingPriority =
            XMLParseUtil.GetAttribute(source, "targetingPriority",
                descriptor != null ? descriptor.TargetingPriority : 0);

        pieceVO.Matchable =
            XMLParseUtil.GetBool(source, "matchable",
                descriptor != null ? descriptor.Matchable : true);

        pieceVO.Switchable =
            XMLParseUtil.GetBool(source, "switchable",
                descriptor != null ? descriptor.Switchable : true);

        pieceVO.AffectedByGravity =
            XMLParseUtil.GetBool(source, "gravity",
                descriptor != null ? descriptor.AffectedByGravity : true);

        pieceVO.Inactive =
            XMLParseUtil.GetBool(source, "inactive",
                descriptor != null ? descriptor.Inactive : false);

        pieceVO.Destructible =
            XMLParseUtil.GetBool(source, "destructible",
                descriptor != null ? descriptor.Destructible : true);

        // With no descriptor, this defaults to the piece's resolved Destructible value:
        // destructible="false" and no activatable attribute gives Activatable false. The line must
        // stay after Destructible is set.
        pieceVO.Activatable =
            XMLParseUtil.GetBool(source, "activatable",
                descriptor != null ? descriptor.Activatable : pieceVO.Destructible);

        pieceVO.IsHole =
            XMLParseUtil.GetBool(source, "hole",
                descriptor != null ? descriptor.IsHole : false);

        pieceVO.Replicating =
            XMLParseUtil.GetBool(source, "replicating",
                descriptor != null ? descriptor.Replicating : false);

        // Like Id, JsonName is never taken from the descriptor.
        pieceVO.JsonName =
            XMLParseUtil.GetAttribute(source, "jsonName", default(string));

        pieceVO.Group = XMLParseUtil.GetEnum(source, "group",
            descriptor != null ? descriptor.Group : PieceGroupEnum.RegularPiece);

        // The color falls back to Red when neither the piece nor its descriptor sets one.
        pieceVO.Color = XMLParseUtil.GetEnum(source, "color",
            descriptor != null ? descriptor.Color : PieceColorEnum.Red);

        pieceVO.PieceType = XMLParseUtil.GetEnum(source, "pieceType",
            descriptor != null ? descriptor.PieceType : PieceTypeEnum.RegularPiece);

        pieceVO.BlockerPieceType = XMLParseUtil.GetEnum(source, "blockerPieceType",
            descriptor != null ? descriptor.BlockerPieceType : BlockerPieceTypeEnum.None);

        pieceVO.PowerPieceType = XMLParseUtil.GetEnum(source, "powerPieceType",
            descriptor != null ? descriptor.PowerPieceType : PowerPieceTypeEnum.None);

        pieceVO.ScoreType = XMLParseUtil.GetEnum(source, "scoreType",
            descriptor != null ? descriptor.ScoreType : ScoreTypeEnum.None);

        return pieceVO;
    }
}
