/*
 * Records the entry's boolean deactivation flag for the Star booster kind.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class LevelDeactivateChargeBoosterParser :LevelDeactivateBoosterParser
{
    protected override BoosterKindEnum BoosterKind
    {
        get { return BoosterKindEnum.Star; }
    }
}
