/// <summary>
/// Keys and type values used in the level JSON's type/data entries.
/// </summary>
public class LevelParserConstants
{
    public const string KeyType = "type";
    public const string KeyData = "data";
    public const string KeyLevel = "level";
    public const string KeyVersion = "version";
}
