/// <summary>
/// Applies the boolean deactivation flag to the Cross booster kind.
/// </summary>
public class LevelDeactivateCrossBoosterParser : LevelDeactivateBoosterParser
{
    protected override BoosterKindEnum BoosterKind
    {
        get { return BoosterKindEnum.Cross; }
    }
}
