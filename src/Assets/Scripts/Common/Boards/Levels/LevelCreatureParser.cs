/*
 * Deserializes the entry's text as a single JSON string into a local id.
 */
using Newtonsoft.Json;

public class LevelCreatureParser : JsonLevelParser
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    public override void Parse(string text)
    {
        string id = JsonConvert.DeserializeObject<string>(text);
    }
}
