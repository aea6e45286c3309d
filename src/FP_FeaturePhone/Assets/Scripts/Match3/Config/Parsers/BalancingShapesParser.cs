/*
 * Loads a shape file from Unity Resources and turns each "shape" element into a shape record; when
 * there is no "shapes" section, "pattern" elements are used instead. Each record lists its
 * non-empty grid cells twice: by absolute column and row, and by offset from the head cell. Cells
 * come from "elements" children whose comma-separated "row" attribute marks empty cells with "_".
 * The cells are read row by row, and each non-negative value becomes that cell's sequence number.
 * A file with neither section gives an empty list.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;
using System.Linq;


public class BalancingShapesParser : IBalancingShapesParser
{
    private const int EmptyTile = -1;
    private const string EmptyTileNum = "-1";
    private const string EmptyTileChar = "_";

    /// <summary>
    /// Static, so it is shared by all instances; it is re-initialized with each shape's width and
    /// height before that shape's cells are mapped.
    /// </summary>
    private static GridMetricsHelper _gridMetricsHelper = new GridMetricsHelper();

    public List<BalancingDefinitionsShapeVO> Parse(string fileName)
    {
        var xmlFile = Resources.Load(fileName) as TextAsset;

        var xDocument = XDocument.Parse(xmlFile.text);

        IEnumerable<XElement> xmlList = null;

        // When both sections exist, "shapes" is used and "patterns" is ignored.
        if (xDocument.Root.Element("shapes") != null)
        {
            xmlList = xDocument.Root.Element("shapes").Elements("shape");
        }
        else if (xDocument.Root.Element("patterns") != null)
        {
            xmlList = xDocument.Root.Element("patterns").Elements("pattern");
        }

        return ParseShapes(xmlList);
    }

    private List<BalancingDefinitionsShapeVO> ParseShapes(IEnumerable<XElement> xmlList)
    {
        var shapeList = new List<BalancingDefinitionsShapeVO>();

        if (xmlList != null)
        {
            foreach (var xml in xmlList)
            {
                var shapeVO = ParseShape(xml);
                shapeList.Add(shapeVO);
            }
        }

        return shapeList;
    }

    private BalancingDefinitionsShapeVO ParseShape(XElement xmlElement)
    {
        var shapeVO = new BalancingDefinitionsShapeVO();

        shapeVO.Id = XMLParseUtil.GetAttribute(xmlElement, "id", default(string));
        shapeVO.Width = XMLParseUtil.GetAttribute(xmlElement, "width", default(int));
        shapeVO.Height = XMLParseUtil.GetAttribute(xmlElement, "height", default(int));
        shapeVO.OriginX = XMLParseUtil.GetAttribute(xmlElement, "originX", default(int));
        shapeVO.OriginY = XMLParseUtil.GetAttribute(xmlElement, "originY", default(int));
        shapeVO.HeadX = XMLParseUtil.GetAttribute(xmlElement, "headX", default(int));
        shapeVO.HeadY = XMLParseUtil.GetAttribute(xmlElement, "headY", default(int));
        shapeVO.ScoreMultiplier = XMLParseUtil.GetAttribute(xmlElement, "scoreMultiplier", 0);

        var rowsXml = xmlElement.Elements("elements");

        var localOrderedIntList = new List<int>();


        foreach (var row in rowsXml)
        {
            string sRow = XMLParseUtil.GetAttribute(row, "row", default(string));
            // Turning "_" into "-1" lets the row parse as integers, so "0,_,1" becomes [0,-1,1];
            // int.Parse throws on any other non-numeric token.
            sRow = sRow.Replace(EmptyTileChar, EmptyTileNum);
            var tempRow = ParseIntVector(sRow);
            // All rows are joined into one flat list in document order, and each flat index is
            // later mapped to a column and row by the helper.
            localOrderedIntList.AddRange(tempRow);
        }

        _gridMetricsHelper.Init(shapeVO.Width, shapeVO.Height);

        int localLength = shapeVO.Width * shapeVO.Height;

        for (int localInd = 0; localInd < localLength; localInd++)
        {
            // Cells past the end of the parsed values count as empty, and values beyond
            // Width*Height are never read.
            var newIndex = localInd < localOrderedIntList.Count ? localOrderedIntList[localInd] : EmptyTile;
            if (newIndex > EmptyTile)
            {
                int currentColumn = _gridMetricsHelper.FromIndexToColumn(localInd);
                int currentRow = _gridMetricsHelper.FromIndexToRow(localInd);

                int modX = (currentColumn - shapeVO.HeadX);
                int modY = (currentRow - shapeVO.HeadY);

                var localPos = new BalancingShapeLocalPosition();
                localPos.X = modX;
                localPos.Y = modY;
                localPos.SequenceNumber = newIndex;

                // The head cell, at offset (0,0), is left out of the relative list, while
                // LocalPositionList keeps every non-empty cell. With HeadX=1 and HeadY=0, the cell
                // at column 2, row 1 gets offset (1,1).
                if (modX != 0 || modY != 0)
                {
                    shapeVO.RelativeToHeadPositionList.Add(localPos);
                }

                localPos = new BalancingShapeLocalPosition();
                localPos.X = currentColumn;
                localPos.Y = currentRow;
                localPos.SequenceNumber = newIndex;

                shapeVO.LocalPositionList.Add(localPos);
            }
        }

        return shapeVO;
    }

    private List<int> ParseIntVector(string source)
    {
        var intVector = source.Split(',')
            .Select(x => int.Parse(x))
            .ToList();

        return intVector;
    }
}
