/*
 * Reads the entry's data as a boolean and stores it in BoardDataModel.MovingAnimalDoesntCostMove.
 */
using Newtonsoft.Json.Linq;

public class LevelMovingAnimalDoesntCostMoveParser : JsonLevelParser
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    public override void Parse(JToken token)
    {
        var w = token.ToObject<bool>();
        BoardDataModel.MovingAnimalDoesntCostMove = w;
    }
}
