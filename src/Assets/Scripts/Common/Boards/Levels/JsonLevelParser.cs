/*
 * Base level parser: Parse(JToken) forwards the token's text to Parse(string), and every hook
 * defaults to doing nothing.
 */
using Newtonsoft.Json.Linq;

public abstract class JsonLevelParser : ILevelParser
{
    public virtual void Parse(string text)
    {
        
    }

    public virtual void Parse(JToken token)
    {
        Parse(token.ToString());
    }

    public virtual void OnComplete()
    {
    }
}
