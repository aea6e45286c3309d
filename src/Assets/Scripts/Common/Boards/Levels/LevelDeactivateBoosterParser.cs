/*
 * Reads the entry's data as a boolean and records it in the board's DisabledBoosters under the
 * kind a subclass supplies; this base class supplies None.
 */
using Newtonsoft.Json.Linq;

public class LevelDeactivateBoosterParser : JsonLevelParser
{
    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    protected virtual BoosterKindEnum BoosterKind
    {
        get { return BoosterKindEnum.None; }
    }

    public override void Parse(JToken token)
    {
        bool disabled = token.ToObject<bool>();
        
        BoardDataModel.DisabledBoosters[BoosterKind] = disabled;
    }
}
