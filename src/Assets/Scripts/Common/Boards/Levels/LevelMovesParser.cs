/*
 * Deserializes the entry's data as an integer and stores it as the board's maximum move count.
 */
using Newtonsoft.Json;

public class LevelMovesParser : JsonLevelParser
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    public override void Parse(string text)
    {
        int movesCount = JsonConvert.DeserializeObject<int>(text);
        BoardDataModel.MovesMax = movesCount;
    }
}
