using System.Xml.Serialization;

/// <summary>
/// An effect definition (BalancingEffectsParser). Its name is the board effect it stands for, e.g. mergePiecesEffect.
/// </summary>
public class BalancingDefinitionsBaseEffectVO
{
    [XmlAttribute("id")]
    public string Id;

    [XmlAttribute("name")]
    public string Name;

    [XmlAttribute("animationName")]
    public string AnimationName;

    // Comma separated piece ids, e.g. "10,11"
    [XmlAttribute("spawnedPieceIds")]
    public string SpawnedPieceIds;

    [XmlAttribute("shapeId")]
    public string ShapeId;

    [XmlAttribute("effectShapeId")]
    public string EffectShapeId;

    [XmlAttribute("shapeOriginX")]
    public int ShapeOriginX;

    [XmlAttribute("shapeOriginY")]
    public int ShapeOriginY;

    [XmlAttribute("activationSoundEffectId")]
    public string ActivationSoundEffectId;

    public string GetEffectName()
    {
        return Name;
    }
}
