/// <summary>
/// Applies the boolean deactivation flag to the Hammer booster kind.
/// </summary>
public class LevelDeactivateHammerBoosterParser : LevelDeactivateBoosterParser
{
    protected override BoosterKindEnum BoosterKind
    {
        get { return BoosterKindEnum.Hammer; }
    }
}
