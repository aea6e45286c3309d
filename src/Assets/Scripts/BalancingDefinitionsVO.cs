using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The matches, effects and combos of Config/Definitions/gameplay_definitions, read with XmlSerializer (BalancingDefinitionsParser):
/// <code>
/// &lt;definitions&gt;
///   &lt;matches&gt;&lt;match id="match3" priority="1" activationEffectId="defaultEffect" quickMatchTestRequired="true" shapeId="line3Horizontal"/&gt;&lt;/matches&gt;
///   &lt;effects&gt;&lt;effect id="defaultEffect" name="defaultEffect"/&gt;&lt;effect id="lineEffect" name="mergePiecesEffect" spawnedPieceIds="10,11"/&gt;&lt;/effects&gt;
///   &lt;combos&gt;&lt;combo pieceGroup1="BombPiece" pieceGroup2="BombPiece" activationEffectId="bombPieceAndBombPieceComboEffect" priority="5"/&gt;&lt;/combos&gt;
///   &lt;shapes&gt;...&lt;/shapes&gt; (BalancingShapesParser)
/// &lt;/definitions&gt;
/// </code>
/// </summary>
[XmlRoot("definitions")]
public class BalancingDefinitionsVO
{
    [XmlArray("matches")]
    [XmlArrayItem("match")]
    public List<BalancingDefinitionsMatchVO> Matches = new List<BalancingDefinitionsMatchVO>();

    [XmlArray("effects")]
    [XmlArrayItem("effect")]
    public List<BalancingDefinitionsBaseEffectVO> Effects = new List<BalancingDefinitionsBaseEffectVO>();

    [XmlArray("combos")]
    [XmlArrayItem("combo")]
    public List<BalancingDefinitionsComboVO> Combos = new List<BalancingDefinitionsComboVO>();
}
