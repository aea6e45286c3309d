using System.Collections.Specialized;

public class LevelRootParser : JsonLevelParser
{
    private readonly OrderedDictionary _parsers = new OrderedDictionary();

    public void SetParser(string type, JsonLevelParser parser)
    {
        _parsers[type] = parser;
    }
}
