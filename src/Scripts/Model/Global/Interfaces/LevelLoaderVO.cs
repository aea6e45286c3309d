/// <summary>
/// Which level the board loads next (JsonLevelLoader): by name from Resources/Levels, or the level JSON in Clipboard.
/// </summary>
public class LevelLoaderVO
{
    public LevelLoaderType LevelLoaderType { get; set; }

    public int Id { get; set; }

    public string Name { get; set; }

    public string Clipboard { get; set; }
}
