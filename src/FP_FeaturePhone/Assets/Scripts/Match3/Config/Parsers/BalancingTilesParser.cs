/*
 * Reads tile balancing records from the first "tiles" child of the given element, one record per
 * "tile" entry, and returns an empty list if that section is absent. Unlike pieces, tiles inherit
 * nothing from descriptors, so each missing attribute takes a fixed default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


public class BalancingTilesParser : IBalancingTilesParser
{
    public List<BalancingTileVO> Parse(XElement source)
    {
        var list = new List<BalancingTileVO>();

        IEnumerable<XElement> collection = source.Elements("tiles");

        if (collection.Any())
        {
            var tiles = collection.ElementAt(0).Elements("tile");

            foreach (XElement tile in tiles)
            {
                BalancingTileVO tileVO = ParseBalancingTile(tile);
                list.Add(tileVO);
            }
        }

        return list;
    }

    public BalancingTileVO ParseBalancingTile(XElement source)
    {
        var tileVO = new BalancingTileVO();

        tileVO.Id = XMLParseUtil.GetAttribute(source, "id", default(int));
        tileVO.Skin = XMLParseUtil.GetAttribute(source, "skin", default(string));
        tileVO.Prefab = XMLParseUtil.GetAttribute(source, "prefab", default(string));
        tileVO.AnimationName = XMLParseUtil.GetAttribute(source, "animationName", default(string));
        tileVO.Locked = XMLParseUtil.GetAttribute(source, "locked", default(bool));
        tileVO.TargetingPriority = XMLParseUtil.GetAttribute(source, "targetingPriority", default(int));
        tileVO.JsonName = XMLParseUtil.GetAttribute(source, "jsonName", default(string));
        // Scale defaults to 1 and Destructible to false when the attribute is absent; the other
        // fields take their type's default.
        tileVO.Scale = XMLParseUtil.GetAttribute(source, "scale", 1f);
        tileVO.Destructible = XMLParseUtil.GetAttribute(source, "destructible", false);

        var tileType = XMLParseUtil.GetAttribute(source, "tileType", default(string));
        // The tile type is read as raw text and converted separately with EnumFromString, not
        // through GetEnum with a fallback as the piece fields are.
        tileVO.TileType = XMLParseUtil.EnumFromString<TileTypeEnum>(tileType);

        return tileVO;
    }
}
