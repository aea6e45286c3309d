/// <summary>
/// Element and attribute names in levelMapBalancing. XName matching is case-sensitive.
/// </summary>
public class XmlLoaderConstants
{
    public const string NodeLevels = "levels";
    public const string NodeLevel = "level";
    public const string Ordinal = "ordinal";
    public const string Tracking = "tracking";
    public const string Version = "version";
    public const string LevelMode = "levelMode";
    public const string Name = "name";
    public const string ScoreTarget1 = "scoreTarget1";
    public const string ScoreTarget2 = "scoreTarget2";
    public const string ScoreTarget3 = "scoreTarget3";
    /// <summary>
    /// splitRunName picks the scenario. splitRunGroup lists the groups that receive the level.
    /// </summary>
    public const string SplitRunName = "splitRunName";
    public const string SplitRunGroup = "splitRunGroup";
}
