using System;
using System.Xml.Serialization;

/// <summary>
/// A combo definition: switching a piece of PieceGroup1 with one of PieceGroup2 triggers the effect ActivationEffectId.
/// Sorted by descending Priority, so the higher priority combo is tested first (InitComboCalculatorCommand).
/// </summary>
public class BalancingDefinitionsComboVO : IComparable<BalancingDefinitionsComboVO>
{
    [XmlAttribute("pieceGroup1")]
    public PieceGroupEnum PieceGroup1 = PieceGroupEnum.None;

    [XmlAttribute("pieceGroup2")]
    public PieceGroupEnum PieceGroup2 = PieceGroupEnum.None;

    [XmlAttribute("activationEffectId")]
    public string ActivationEffectId;

    [XmlAttribute("priority")]
    public int Priority;

    public int CompareTo(BalancingDefinitionsComboVO other)
    {
        return other.Priority.CompareTo(Priority);
    }
}
