using System.Xml.Serialization;

/// <summary>
/// A match definition: the shape to look for and the effect its pieces trigger (BalancingMatchesParser).
/// </summary>
public class BalancingDefinitionsMatchVO
{
    [XmlAttribute("id")]
    public string Id;

    [XmlAttribute("priority")]
    public int Priority;

    [XmlAttribute("activationEffectId")]
    public string ActivationEffectId;

    // "true" or "false"
    [XmlAttribute("quickMatchTestRequired")]
    public string QuickMatchTestRequired = "false";

    [XmlAttribute("shapeId")]
    public string ShapeId;
}
