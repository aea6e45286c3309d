/*
 * Holds child parsers keyed by entry type in insertion order. For each parser in turn, it passes
 * the data of every matching entry, then calls that parser's OnComplete.
 */
using System.Collections;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;

public class LevelRootParser : JsonLevelParser
{
    private readonly OrderedDictionary _parsers = new OrderedDictionary();

    public void SetParser(string type, JsonLevelParser parser)
    {
        // Setting an already registered type replaces its parser.
        _parsers[type] = parser;
    }

    public override void Parse(JToken token)
    {
        foreach (DictionaryEntry entry in _parsers)
        {
            string type = (string)entry.Key;
            JsonLevelParser parser = (JsonLevelParser)entry.Value;

            foreach (JToken child in token)
            {
                if (child[LevelParserConstants.KeyType].ToString() == type)
                {
                    parser.Parse(child[LevelParserConstants.KeyData]);
                }
            }

            parser.OnComplete();
        }
    }
}
